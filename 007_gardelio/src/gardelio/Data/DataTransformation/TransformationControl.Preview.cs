using System;
using System.Collections;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using gardelio.Profiler.WPF_Controls;

namespace gardelio.Data.DataTransformation
{
    /// <summary>
    /// The preview of a source's transformed data: the WPF ProfileGrid in an ElementHost where WPF
    /// runs. Mono has no WPF, so there the preview is not shown: a note takes its place and the
    /// rows it would show are only kept.
    /// </summary>
    public partial class TransformationControl
    {
        private static IProfileGrid CreatePreview(out Control host)
        {
            if (Type.GetType("Mono.Runtime") == null)
            {
                return CreateWpfPreview(out host);
            }

            host = new LabelControl
            {
                Dock = DockStyle.Fill,
                Text = "The preview of the transformed data needs WPF, which is not available here."
            };
            return new PreviewWithoutWpf();
        }

        private static IProfileGrid CreateWpfPreview(out Control host)
        {
            var elementHost = new System.Windows.Forms.Integration.ElementHost { Dock = DockStyle.Fill };
            var grid = new ProfileGrid();
            elementHost.Child = grid;
            host = elementHost;
            return grid;
        }

        /// <summary>Where WPF does not run: keeps the rows the preview would show and shows nothing.</summary>
        private sealed class PreviewWithoutWpf : IProfileGrid
        {
            public object DataSource { get; set; }

            public IEnumerable Columns
            {
                get { return new object[0]; }
            }

            public void AssignData(Profiler.Profiler profiler)
            {
            }

            public void Clear()
            {
                DataSource = null;
            }

            public void Refresh()
            {
            }
        }
    }
}
