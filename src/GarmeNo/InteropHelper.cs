using System;
using System.Runtime.InteropServices;
using System.Windows.Forms;

namespace GarmeNo
{
  /// <summary>
  /// Calls into the host player's library and the few native helpers the control uses.
  /// </summary>
  [ComVisible(false)]
  internal static class InteropHelper
  {
    private const string playerLib = "avhost";

    [DllImport(playerLib, CharSet = CharSet.Auto)]
    internal static extern int GetSkinString(int id, IntPtr buffer);

    [DllImport(playerLib, CharSet = CharSet.Auto)]
    internal static extern void GetSupportedFormats(IntPtr buffer, int length);

    [DllImport(playerLib)]
    internal static extern void PlayTrack(IntPtr window);

    [DllImport("user32.dll", EntryPoint = "SendMessage")]
    internal static extern int SendMsg(IntPtr hwnd, int msg, int wParam, int lParam);

    /// <summary>
    /// A native copy of the string; the caller frees it with Marshal.FreeHGlobal.
    /// </summary>
    internal static IntPtr StringToCharPtr(string str)
    {
      return Marshal.StringToHGlobalAuto(str);
    }

    internal static string CharPtrToString(IntPtr ptr)
    {
      return Marshal.PtrToStringAuto(ptr);
    }

    /// <summary>
    /// type is a Win32 MB_ value (0 OK, 4 Yes/No); the result is the Win32 button id (6 Yes),
    /// which MessageBoxButtons and DialogResult share.
    /// </summary>
    internal static int NativeMB(string text, int type, string caption, IntPtr owner)
    {
      return (int)MessageBox.Show(Control.FromHandle(owner), text, caption, (MessageBoxButtons)type);
    }

    /// <summary>
    /// True with the chosen name; false when the dialog was cancelled or left empty.
    /// </summary>
    internal static bool QueryNewPlayListName(ref string name)
    {
      using (ChoosePLNameDlg dlg = new ChoosePLNameDlg())
      {
        dlg.InitialName = name;
        dlg.ShowDialog();

        if (dlg.PlName == null) return false;

        name = dlg.PlName;
        return true;
      }
    }
  }
}
