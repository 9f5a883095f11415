// Stand-in for DevExpress LookAndFeel, written from its callers: it keeps the skin's name.
namespace DevExpress.LookAndFeel
{
    public class UserLookAndFeel
    {
        public static UserLookAndFeel Default { get; } = new UserLookAndFeel();
        public string SkinName { get; private set; }
        public void SetSkinStyle(string skinName) => SkinName = skinName;
    }
}
