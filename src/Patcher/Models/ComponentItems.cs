/*
 * A plain list of component view models, with nothing added beyond its empty constructor.
 */
namespace Garlarel.SubLinker.Patcher.Models
{
    using System.Collections.Generic;
    using Garlarel.SubLinker.Patcher.ViewModels;
    internal sealed class ComponentItems : List<ComponentViewModel>
    {
        #region Constructors

        public ComponentItems()
        {

        }
        #endregion

    }
}
