// Stand-in for the DevExpress WinForms suite (not served by any registry): the kind of animation a
// wait panel shows (the stand-in shows a marquee bar for each).
namespace DevExpress.Utils.Animation
{
    public enum WaitingAnimatorType { Default, Ring }
}
