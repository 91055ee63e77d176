// Stand-in for the host player: a plain window that holds the organizer control as the player does. It plays no sound.
using System;
using System.Drawing;
using System.IO;
using System.Runtime.InteropServices;
using System.Windows.Forms;

namespace HostStandIn
{
    internal static class Program
    {
        /// <summary>Optional first argument: the skin XML to use instead of skin/skin.xml beside the program.</summary>
        [STAThread]
        private static void Main(string[] args)
        {
            Application.EnableVisualStyles();
            string skin = args.Length > 0 ? Path.GetFullPath(args[0])
                : Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "skin", "skin.xml");
            Application.Run(new HostForm(skin));
        }
    }

    internal sealed class HostForm : Form
    {
        [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
        private delegate void PlayTrackHandler(IntPtr window);

        [DllImport("avhost")]
        private static extern void SetPlayTrackHandler(PlayTrackHandler handler);

        // Held in a static field so the delegate outlives every native call to it.
        private static PlayTrackHandler playTrackHandler;

        private readonly GarmeNo.IMethods organizer;
        private readonly string skinPath;
        private readonly Label nowPlaying;

        public HostForm(string skinPath)
        {
            this.skinPath = skinPath;
            Text = "Host stand-in";

            var control = new GarmeNo.OrganizerCtrl { Dock = DockStyle.Fill };
            // The control keeps its designer size: its splitter scales with it, and the saved
            // splitter position would grow at every start in a larger window.
            Size organizerSize = control.Size;
            organizer = control;

            var bar = new FlowLayoutPanel { Dock = DockStyle.Top, AutoSize = true, WrapContents = false, Padding = new Padding(2) };
            AddButton(bar, "Play", () => { organizer.SelectTrack(); PlayCurrent(); });
            AddButton(bar, "Previous", () => { organizer.PlayPreviousTrack(); PlayCurrent(); });
            AddButton(bar, "Next", () => { organizer.PlayNextTrack(); PlayCurrent(); });
            AddButton(bar, "Stop", () => { organizer.StopPlaying(); nowPlaying.Text = "stopped"; });
            AddButton(bar, "Unmark", () => organizer.CheckSelection());
            AddToggle(bar, "Shuffle", on => organizer.SetPlayingOrder(on));
            AddToggle(bar, "Repeat", on => organizer.SetRepeatMode(on));

            nowPlaying = new Label { Dock = DockStyle.Bottom, Height = 22, Text = "stopped", TextAlign = ContentAlignment.MiddleLeft };

            // The fill control goes in first so the bars around it are laid out before it.
            Controls.Add(control);
            Controls.Add(bar);
            Controls.Add(nowPlaying);
            ClientSize = new Size(organizerSize.Width, organizerSize.Height + bar.PreferredSize.Height + nowPlaying.Height);

            playTrackHandler = OnPlayTrack;
            SetPlayTrackHandler(playTrackHandler);

            Deactivate += (s, e) => organizer.MakeCatalogXML(true);
            FormClosing += (s, e) => organizer.SaveSettings();
            FormClosed += (s, e) => SetPlayTrackHandler(null);
        }

        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            organizer.SetWnd = Handle;
            organizer.XmlSkinPath = skinPath;
        }

        /// <summary>The control's native PlayTrack call lands here; it has already chosen the track.</summary>
        private void OnPlayTrack(IntPtr window)
        {
            PlayCurrent();
        }

        /// <summary>What the player does to play: ask for the chosen track and its caption, then have the row marked.</summary>
        private void PlayCurrent()
        {
            string path = TakeString(organizer.GetCurrentTrack());
            string caption = TakeString(organizer.GetActiveTrackCaption());

            if (path == null)
            {
                // Nothing chosen, past the end of the list, or a missing file (the control has said so).
                organizer.StopPlaying();
                nowPlaying.Text = "stopped (nothing to play)";
                return;
            }

            organizer.Mark();
            nowPlaying.Text = "playing: " + caption + " - " + path;
        }

        /// <summary>Reads a string the control allocated and frees it; null for IntPtr.Zero.</summary>
        private static string TakeString(IntPtr ptr)
        {
            if (ptr == IntPtr.Zero) return null;
            try { return Marshal.PtrToStringAuto(ptr); }
            finally { Marshal.FreeHGlobal(ptr); }
        }

        private static void AddButton(Control bar, string text, Action click)
        {
            var button = new Button { Text = text, AutoSize = true };
            button.Click += (s, e) => click();
            bar.Controls.Add(button);
        }

        private static void AddToggle(Control bar, string text, Action<bool> toggled)
        {
            var box = new CheckBox { Text = text, Appearance = Appearance.Button, AutoSize = true, MinimumSize = new Size(75, 23), TextAlign = ContentAlignment.MiddleCenter };
            box.CheckedChanged += (s, e) => toggled(box.Checked);
            bar.Controls.Add(box);
        }
    }
}
