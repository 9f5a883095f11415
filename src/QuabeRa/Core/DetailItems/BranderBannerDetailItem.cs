/*
 * Detail view item that lays out every StaticImage of the current Brander as auto-sized pictures
 * in a flow panel.
 */
using System;
using System.Windows.Forms;
using DevExpress.ExpressApp;
using DevExpress.ExpressApp.Editors;
using QuabeRa.Core.Builder;
using QuabeRa.Model.Api.BusinessObjects;

namespace QuabeRa.Core.DetailItems
{
    // The Brander's static images as pictures
    public class BranderBannerDetailItem : DetailViewItem
    {
        #region Constructors and Destructors
        public BranderBannerDetailItem(Type objectType, DictionaryNode info) : base(objectType, info) { }
        #endregion

        #region Custom Code
        /// <summary>
        /// Reads SoftwareSingleton.Brander when the control is created, so it throws if Setup found
        /// no Brander; a Brander without images gives an empty panel.
        /// </summary>
        protected override Control CreateControlCore()
        {
            FlowLayoutPanel banner = new FlowLayoutPanel();
            banner.AutoSize = true;
            foreach (StaticImage image in SoftwareSingleton.Brander.StaticImages)
            {
                PictureBox picture = new PictureBox();
                picture.SizeMode = PictureBoxSizeMode.AutoSize;
                // The picture is loaded from this path when shown.
                picture.ImageLocation = image.ImagePath;
                banner.Controls.Add(picture);
            }
            return banner;
        }
        #endregion
    }
}
