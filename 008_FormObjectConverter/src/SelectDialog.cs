/*
 * Empty abstract non-generic SelectDialog; the generic dialog loads its resources by this type.
 */
using System.Windows.Forms;

namespace FormObjectConverter
{
	abstract class SelectDialog
	{
		protected SelectDialog()
		{

		}
	}
}
