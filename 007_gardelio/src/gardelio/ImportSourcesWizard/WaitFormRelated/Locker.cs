/*
 * Holds a cancellation flag, false on construction, that callers can read or change through
 * ILocked.
 */
namespace gardelio.ImportSourcesWizard.WaitFormRelated
{
    public class Locker : ILocked
    {
        private bool _isCanceled;

        public Locker()
        {
            _isCanceled = false;
        }

        public bool IsCanceled { get => _isCanceled; set => _isCanceled = value; }
    }
}
