// Stand-in for the DevExpress WinForms suite (not served by any registry): a helper that runs an
// action on each element of a sequence.
using System;
using System.Collections.Generic;

namespace DevExpress.DataProcessing
{
    public static class EnumerableHelper
    {
        public static void ForEach<T>(IEnumerable<T> source, Action<T> action)
        {
            foreach (var item in source)
                action(item);
        }
    }
}
