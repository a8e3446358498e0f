// A small replacement for the view-model base of Prism 4.1 (Microsoft.Practices.Prism), used by the tests only:
// no registry here serves Prism. The Silverlight build references the real package.
namespace Microsoft.Practices.Prism.ViewModel
{
    public abstract class NotificationObject
    {
    }
}
