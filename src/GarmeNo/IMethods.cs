/*
 * Declares what a COM host can call on the player window. It is a dual interface with a fixed
 * GUID, so it can be called both through IDispatch and through the vtable. It covers placement,
 * visibility, colors and skin path, playback commands, track selection and catalog export.
 */
using System;
using System.Drawing;
using System.Runtime.InteropServices;

namespace GarmeNo
{
  [InterfaceType(ComInterfaceType.InterfaceIsDual)]
  [Guid("D18D0994-F698-4e9b-93F5-BF03BA3C3247")]
  public interface IMethods
  {
    Color BackColor { get; set; }
    Color ForeColor { get; set; }
    string XmlSkinPath { get; set; }
    IntPtr SetWnd { get; set; }
    void SetParent(IntPtr value);
    int Top { get; set; }
    int Left { get; set; }
    int Width { get; set; }
    int Height { get; set; }
    IntPtr Handle { get; }
    bool Visible { get; set; }
    void Show();
    void Hide();
    void Refresh();
    void Update();
    void SaveSettings();
    void Mark();
    void SelectTrack();
    void CheckSelection();
    IntPtr GetCurrentTrack();
    void PlayNextTrack();
    void PlayPreviousTrack();
    void StopPlaying();
    void PausePlaying();
    void SetPlayingOrder(bool isShuffle);
    void SetRepeatMode(bool isRepeating);
    IntPtr GetActiveTrackCaption();
    bool MakeCatalogXML(bool loseFocus);
  }
}
