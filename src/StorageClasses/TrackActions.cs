using System.Windows.Forms;
using MediaImport;

namespace StorageClasses
{
    /// <summary>
    /// Default editor actions
    /// </summary>
    internal delegate void EditActions();
}
