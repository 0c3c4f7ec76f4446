/*
 * Reads patch notes from the JSON file named by the first startup argument, if any, and shows the
 * main window bound to a view model of them.
 */
namespace Garlarel.SubLinker.Patcher
{
    using System.IO;
    using System.Windows;
    using Garlarel.SubLinker.Patcher.Models;
    using Garlarel.SubLinker.Patcher.ViewModels;
    using Newtonsoft.Json;

    public partial class App : Application
    {
        #region Private Methods

        private void Application_Startup(object sender, StartupEventArgs e)
        {
            new SettingsClass();
            // Without startup arguments, the view model is given null.
            PatchNotes patchNotes = null;
            if (e.Args.Length > 0)
            {
                patchNotes = JsonConvert.DeserializeObject<PatchNotes>(File.ReadAllText(e.Args[0]));
            }
            new MainWindow { DataContext = new PatchNotesViewModel(patchNotes) }.Show();
        }

        #endregion
    }
}
