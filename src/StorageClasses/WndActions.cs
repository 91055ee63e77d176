using System.Windows.Forms;
using MediaImport;

namespace StorageClasses
{
    /// <summary>
    /// Inserting a video info element delegate
    /// </summary>
    /// <param name="item">video info element</param>
    /// <param name="index">start index</param>
    internal delegate void InsertNewItem(AudioFile item, int index);

    /// <summary>
    /// Handler for DragDrop event.
    /// </summary>
    /// <param name="fileDrop">list of strings</param>
    /// <param name="idx">index of selected playlist</param>
    internal delegate void ProceedFileDropAction(string[] fileDrop, int idx);

    /// <summary>
    /// Change virtual list view size delegate
    /// </summary>
    /// <param name="newSize">new size of the virtual list view</param>
    internal delegate void ChangePLVirtualSizeAction(int newSize);
}
