//------------------------------------------------------------------------------
// Strongly typed access to the texts and images in Resources.resx.
//------------------------------------------------------------------------------

namespace gardelio.Properties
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
                    resourceMan = new global::System.Resources.ResourceManager("gardelio.Properties.Resources", typeof(Resources).Assembly);
                return resourceMan;
            }
        }

        internal static global::System.Globalization.CultureInfo Culture { get; set; }

        internal static System.Drawing.Bitmap cup_16 => (System.Drawing.Bitmap)ResourceManager.GetObject("cup_16", Culture);
        internal static System.Drawing.Bitmap select => (System.Drawing.Bitmap)ResourceManager.GetObject("select", Culture);
    }
}
