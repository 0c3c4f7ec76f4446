/*
 * Window shown at startup, whose layout is loaded from XAML by InitializeComponent.
 */
namespace Garlarel.SubLinker.Patcher
{
    using System.Windows;

    public partial class MainWindow : Window
    {
        #region Constructors

        public MainWindow()
        {
            this.InitializeComponent();
        }

        #endregion
    }
}
