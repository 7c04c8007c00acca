/*
 * Contract exposing one readable and writable cancellation flag, IsCanceled, to implementers.
 */
namespace gardelio.ImportSourcesWizard.WaitFormRelated
{
    public interface ILocked
    {
        bool IsCanceled { get; set; }
    }
}
