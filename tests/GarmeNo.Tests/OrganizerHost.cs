using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using StorageClasses;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace GarmeNo.Tests
{
  /// <summary>
  /// Hosts OrganizerCtrl in a shown form, as the player does, and drives it through its own
  /// controls. Modal dialogs and message boxes are handed to OnDialog (default: closed) by a timer
  /// that ticks inside their modal loops; message box texts are kept in Messages.
  /// </summary>
  internal sealed class OrganizerHost : IDisposable
  {
    internal Form Form;
    internal OrganizerCtrl Ctrl;
    internal readonly List<string> Messages = new List<string>();
    internal Action<Form> OnDialog;
    private readonly System.Windows.Forms.Timer closer = new System.Windows.Forms.Timer();

    internal OrganizerHost(bool freshData = true)
    {
      if (freshData) CleanAppData();
      closer.Interval = 50;
      closer.Tick += delegate { HandleDialogs(); };
      closer.Start();
      Errors.Clear();
      Ctrl = new OrganizerCtrl();
      Ctrl.Dock = DockStyle.Fill;
      Ctrl.XmlSkinPath = Path.Combine(RepoDir, "stubs/skin/skin.xml");
      Form = new Form();
      Form.Controls.Add(Ctrl);
      // Under Mono, Show alone leaves this form hidden and without handles; asking for them first works.
      IntPtr handle = Form.Handle;
      handle = Ctrl.Handle;
      Form.Show();
      Pump();
    }

    /// <summary>Exceptions thrown in the control's event handlers, which the message loop catches.</summary>
    internal static readonly List<Exception> Errors = new List<Exception>();

    static OrganizerHost()
    {
      Application.ThreadException += delegate(object sender, ThreadExceptionEventArgs e) { Errors.Add(e.Exception); };
    }

    internal static string RepoDir
    {
      get
      {
        string dir = AppDomain.CurrentDomain.BaseDirectory;
        while (!Directory.Exists(Path.Combine(dir, "stubs"))) dir = Path.GetDirectoryName(dir);
        return dir;
      }
    }

    internal static string DataDir
    {
      get { return StorageController.AppDataFolder; }
    }

    internal static void CleanAppData()
    {
      if (Directory.Exists(DataDir)) Directory.Delete(DataDir, true);
    }

    private void HandleDialogs()
    {
      foreach (Form f in Application.OpenForms.Cast<Form>().ToList())
      {
        if (f == Form || !f.Visible) continue;
        FieldInfo text = f.GetType().GetField("msgbox_text", BindingFlags.NonPublic | BindingFlags.Instance);
        if (text != null) Messages.Add((string)text.GetValue(f));
        if (text == null && OnDialog != null) OnDialog(f);
        if (!f.IsDisposed && f.Visible) f.Close();
      }
    }

    internal T Get<T>(string field)
    {
      return (T)typeof(OrganizerCtrl).GetField(field, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(Ctrl);
    }

    internal object Call(string method, params object[] args)
    {
      return typeof(OrganizerCtrl).GetMethod(method, BindingFlags.NonPublic | BindingFlags.Instance).Invoke(Ctrl, args);
    }

    internal PlayListView List { get { return Get<PlayListView>("playListView"); } }
    internal TreeView Tree { get { return Get<TreeView>("libraryTreeView"); } }
    internal StorageController SC { get { return Get<StorageController>("SC"); } }

    internal TreeNode Node(params string[] path)
    {
      TreeNodeCollection nodes = Tree.Nodes;
      TreeNode node = null;
      foreach (string name in path) { node = nodes[name]; nodes = node.Nodes; }
      return node;
    }

    internal void Click(string item)
    {
      Get<ToolStripItem>(item).PerformClick();
      Pump();
    }

    internal void Select(params string[] path)
    {
      Tree.SelectedNode = Node(path);
      Pump();
    }

    /// <summary>Adds files or folders to the current playlist on the worker thread, as the
    /// toolbar, the menus and the playlist loaders do after their dialogs.</summary>
    internal void Add(params string[] paths)
    {
      Call("QueueUserWork", new ParameterizedThreadStart(SC.AddingThreadAction), paths);
      WaitIdle();
    }

    internal void WaitIdle()
    {
      DateTime end = DateTime.Now.AddSeconds(30);
      do { Pump(); } while ((Get<bool>("actionIsStarted") || Get<int>("activeItemIdx") < -1) && DateTime.Now < end);
      Thread.Sleep(100);
      Pump();
    }

    internal static void Pump()
    {
      for (int i = 0; i < 5; i++) { Application.DoEvents(); Thread.Sleep(10); }
    }

    internal void SelectRows(params int[] rows)
    {
      // As a click does: the row is focused before it is selected, so the control reads it.
      foreach (int i in Enumerable.Range(0, List.VirtualListSize)) List.Items[i].Selected = false;
      if (rows.Length > 0) List.Items[rows[0]].Focused = true;
      foreach (int i in rows) List.Items[i].Selected = true;
      Pump();
    }

    internal List<string> Titles()
    {
      return Enumerable.Range(0, List.VirtualListSize).Select(i => List.Items[i].SubItems[1].Text).ToList();
    }

    /// <summary>
    /// Ends a test: closes the control first, so a failing test leaves no form behind, removes the
    /// data folder and the test's files, then fails on any exception the control's handlers threw.
    /// </summary>
    internal void End(string testDir)
    {
      List<Exception> errors = Errors.ToList();
      Dispose();
      CleanAppData();
      Directory.Delete(testDir, true);
      Assert.Empty(errors);
    }

    public void Dispose()
    {
      closer.Stop();
      Form.Close();
      Form.Dispose();
      Pump();
    }
  }
}
