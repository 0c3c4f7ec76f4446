/*
 * Empty view model type; it adds no members to ViewModelBase.
 */
namespace Garlarel.SubLinker.Patcher.ViewModels
{
    using GalaSoft.MvvmLight;

    internal class ComponentViewModel : ViewModelBase
    {
    }
}
