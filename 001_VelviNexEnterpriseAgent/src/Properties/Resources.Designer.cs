//------------------------------------------------------------------------------
// The agent's images and icons: task states in the task list, the tray menu and buttons, and the
// running/stopped icons.
//------------------------------------------------------------------------------

namespace VelviNexEnterpriseAgent.Properties
{
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "16.0.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    internal class Resources
    {
        private static global::System.Resources.ResourceManager resourceMan;

        internal static global::System.Resources.ResourceManager ResourceManager
        {
            get
            {
                if (object.ReferenceEquals(resourceMan, null))
                    resourceMan = new global::System.Resources.ResourceManager("VelviNexEnterpriseAgent.Properties.Resources", typeof(Resources).Assembly);
                return resourceMan;
            }
        }

        internal static global::System.Globalization.CultureInfo Culture { get; set; }

        internal static System.Drawing.Bitmap time => (System.Drawing.Bitmap)ResourceManager.GetObject("time", Culture);
        internal static System.Drawing.Bitmap completed => (System.Drawing.Bitmap)ResourceManager.GetObject("completed", Culture);
        internal static System.Drawing.Bitmap failed => (System.Drawing.Bitmap)ResourceManager.GetObject("failed", Culture);
        internal static System.Drawing.Bitmap cancelled => (System.Drawing.Bitmap)ResourceManager.GetObject("cancelled", Culture);
        internal static System.Drawing.Bitmap warning_16x16 => (System.Drawing.Bitmap)ResourceManager.GetObject("warning_16x16", Culture);
        internal static System.Drawing.Bitmap start => (System.Drawing.Bitmap)ResourceManager.GetObject("start", Culture);
        internal static System.Drawing.Bitmap stop => (System.Drawing.Bitmap)ResourceManager.GetObject("stop", Culture);
        internal static System.Drawing.Bitmap configure => (System.Drawing.Bitmap)ResourceManager.GetObject("configure", Culture);
        internal static System.Drawing.Icon dmestart => (System.Drawing.Icon)ResourceManager.GetObject("dmestart", Culture);
        internal static System.Drawing.Icon dmestop => (System.Drawing.Icon)ResourceManager.GetObject("dmestop", Culture);
    }
}
