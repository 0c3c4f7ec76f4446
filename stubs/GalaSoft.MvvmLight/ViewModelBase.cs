// Stand-in for MvvmLight's ViewModelBase: the MvvmLight package is not served here.
// The project only derives its view models from it and calls none of its members.
namespace GalaSoft.MvvmLight
{
    /// <summary>
    /// This stub is empty, unlike MvvmLight's ViewModelBase, which implements
    /// INotifyPropertyChanged.
    /// </summary>
    public abstract class ViewModelBase
    {
    }
}
