using System;
using System.Collections.Generic;
using System.Drawing;
using System.Runtime.InteropServices;
using System.Windows.Forms;

namespace Interop07
{
  // ClassInterface.AutoDual is used here,
  // because it doesn't require a public interface.
  // In real-world applications, you should explicitly define the
  // COM interface, to control its versioning.

  [ClassInterface(ClassInterfaceType.AutoDual)]
  public class Lipstick
  {
    // A NativeWindow is not kept alive by its window.
    private static List<DropShadow> dropShadows = new List<DropShadow>();

    public void AttachDropShadow( int hWnd )
    {
      DropShadow dropShadow = new DropShadow( hWnd );
      // Entries are never removed, so every attached window stays subclassed for the rest of the
      // process.
      dropShadows.Add( dropShadow );
    }
  }

  public class DropShadow: NativeWindow
  {
    private IntPtr hWndParent;
    private static Pen penShadow = new Pen(Color.Gray);

    public DropShadow( int hWnd )
    {
      this.AssignHandle( (IntPtr)hWnd );
      // The parent is read once; if the control is later moved to another parent, the shadow still
      // draws on this one.
      hWndParent = API.GetParent(Handle );
    }

    [System.Security.Permissions.PermissionSet(
       System.Security.Permissions.SecurityAction.Demand,Name="FullTrust")]
    protected override void WndProc( ref Message m )
    {
      switch ( m.Msg )
      {
        case API.WM_PAINT:
        {
          // The control paints itself first. The shadow then goes onto the parent just outside the
          // control, redrawn on each paint in case the parent painted over it.
          base.WndProc( ref m );
          using( Graphics g = Graphics.FromHwnd(hWndParent) ) // must be disposed
          {
            API.RECT rect = API.GetWindowRect( Handle );
            // Converts the screen-space window rect into parent client coordinates; a count of 2
            // treats the RECT as two POINTs.
            API.MapWindowPoints( IntPtr.Zero, hWndParent, ref rect, 2 );
            // Right and Bottom are exclusive, so an 80x30 control at 0,0 gets a shadow in columns
            // 80 to 82 and rows 30 to 32, each line starting one pixel further in.
            g.DrawLine( penShadow, rect.Right,     rect.Top + 3,    rect.Right,     rect.Bottom );
            g.DrawLine( penShadow, rect.Right + 1, rect.Top + 4,    rect.Right + 1, rect.Bottom + 1 );
            g.DrawLine( penShadow, rect.Right + 2, rect.Top + 5,    rect.Right + 2, rect.Bottom + 2 );
            g.DrawLine( penShadow, rect.Left + 3,  rect.Bottom,     rect.Right,     rect.Bottom );
            g.DrawLine( penShadow, rect.Left + 4,  rect.Bottom + 1, rect.Right + 1, rect.Bottom + 1 );
            g.DrawLine( penShadow, rect.Left + 5,  rect.Bottom + 2, rect.Right + 2, rect.Bottom + 2 );
          }
          break;
        }
        default:
        {
          base.WndProc( ref m );
          break;
        }
      }
    }
  }

  public class API
  {
    public const int WM_PAINT = 0x000F;

    public struct POINT
    {
      public int x;
      public int y;
    }
    /// <summary>
    /// Field order must stay Left, Top, Right, Bottom to match the Win32 RECT layout.
    /// </summary>
    public struct RECT
    {
      public int Left;
      public int Top;
      public int Right;
      public int Bottom;
    }

    // The DLLImport attribute allows us to use the method just as we would a method in any of the .NET assemblies.
    // Signatures like this can be found in MSDN.
    [DllImport("user32.dll")]
    public static extern IntPtr GetParent( IntPtr hWnd );

    public static RECT GetClientRect( IntPtr hWnd )
    {
      RECT rect = new RECT();
      GetClientRect( hWnd, out rect );
      return rect;
    }

    [DllImport("user32.dll")]
    public static extern bool GetClientRect( IntPtr hWnd, out RECT lpRect );

    [DllImport("user32.dll")]
    public static extern int GetWindowRect( IntPtr hwnd, out RECT lpRect );

    public static RECT GetWindowRect( IntPtr hWnd )
    {
      RECT rect = new RECT();
      GetWindowRect( hWnd, out rect );
      return rect;
    }

    [DllImport("user32.dll")]
    public static extern int MapWindowPoints( IntPtr hwndFrom, IntPtr hwndTo, [In, Out] POINT[] lppt, int cPoints );

    [DllImport("user32.dll")]
    public static extern int MapWindowPoints( IntPtr hwndFrom, IntPtr hwndTo, ref RECT lppt, int cPoints );
  }
}
