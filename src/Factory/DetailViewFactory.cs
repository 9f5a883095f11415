/*
 * Maps the running edition, read from SoftwareSingleton.SoftwareName, to the model IDs of the BO
 * and Software detail views. The controllers call these methods when activating or navigating.
 * ViewFactory has only an empty constructor.
 */
using QuabeRa.Core.Builder;

namespace QuabeRa.Model.UI.Factory
{
    class ViewFactory
    {

        public ViewFactory()
        {
        }
    }
    public class DetailViewFactory
    {
        /// <summary>
        /// Several editions share IDs. VBExpert and VBProfessional both get TSB_BO_DetailView, and
        /// VBPersonal and VBPersonalITProfessional both get TSBPersonal_BO_DetailView. Any other
        /// edition falls to the default branch.
        /// </summary>
        public static string GetBOViewID()
        {
            switch (SoftwareSingleton.SoftwareName)
            {
                case SoftwareSingleton.SoftwareNameType.VBExpert:
                    return "TSB_BO_DetailView";
                case SoftwareSingleton.SoftwareNameType.VBExpress:
                    return "TSBExpress_BO_DetailView";
                case SoftwareSingleton.SoftwareNameType.VBProfessional:
                    return "TSB_BO_DetailView";
                case SoftwareSingleton.SoftwareNameType.VBPersonal:
                    return "TSBPersonal_BO_DetailView";
                case SoftwareSingleton.SoftwareNameType.VBForum:
                    return "TSBBrander_BO_DetailView";
                case SoftwareSingleton.SoftwareNameType.VBPersonalITProfessional:
                    return "TSBPersonal_BO_DetailView";
                default:
                    return "TSBExpress_Software_DetailView";
            }
        }
        /// <summary>
        /// Each named edition gets its own prefix except VBPersonalITProfessional, which reuses the
        /// VBPersonal view. For example, VBProfessional returns TSBPro_Software_DetailView.
        /// </summary>
        public static string GetSoftwareViewID()
        {
            switch (SoftwareSingleton.SoftwareName)
            {
                case SoftwareSingleton.SoftwareNameType.VBExpert:
                    return "TSBExpert_Software_DetailView";
                case SoftwareSingleton.SoftwareNameType.VBExpress:
                    return "TSBExpress_Software_DetailView";
                case SoftwareSingleton.SoftwareNameType.VBProfessional:
                    return "TSBPro_Software_DetailView";
                case SoftwareSingleton.SoftwareNameType.VBPersonal:
                    return "TSBPersonal_Software_DetailView";
                case SoftwareSingleton.SoftwareNameType.VBForum:
                    return "TSBBrander_Software_DetailView";
                case SoftwareSingleton.SoftwareNameType.VBPersonalITProfessional:
                    return "TSBPersonal_Software_DetailView";
                default:
                    return "TSBExpress_Software_DetailView";
            }
        }
    }
}
