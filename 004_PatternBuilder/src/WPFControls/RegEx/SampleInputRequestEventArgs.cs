/*
 * Event data holding one read-write SampleInput string, which stays null until someone assigns it,
 * so handlers can fill it in.
 */
using System;

namespace PatternBuilder.WPFControls.RegEx
{
    public class SampleInputRequestEventArgs : EventArgs
    {
        private string _sampleInput;

        public SampleInputRequestEventArgs()
        {
        }

        public string SampleInput
        {
            get { return _sampleInput; }
            set { _sampleInput = value; }
        }
    }
}
