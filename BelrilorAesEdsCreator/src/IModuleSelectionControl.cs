/*
 * A selection control that offers source modules, keeps the selected ones under a settable maximum
 * item count, and exposes its WinForms Control.
 */
using System.Collections.Generic;
using System.Windows.Forms;
using Belrilor.AesEdsCreator.Data;

namespace Belrilor.AesEdsCreator
{
	public interface IModuleSelectionControl
	{
		int SelectedItemsMaxCount { get; set; }

		IList<IModule> SelectedModules { get; }

		IList<IModule> SourceModules { get; }

		Control Gui { get; }
	}
}
