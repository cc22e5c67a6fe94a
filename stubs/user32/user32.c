/* Stand-in for Windows' user32.dll under Mono on X11: the four calls that
   Interop07's API class imports, answered by the X server through Xlib.
   A Mono control's handle is an X window in its frame, which sits in the
   parent control's handle. */
#include <X11/Xlib.h>

typedef struct { int left, top, right, bottom; } RECT;

static Display *display;

static Display *open_display( void )
{
  if ( !display )
    display = XOpenDisplay( NULL );
  return display;
}

static Window up( Window window )
{
  Window root, parent, *children;
  unsigned int count;
  if ( !XQueryTree( open_display(), window, &root, &parent, &children, &count ) )
    return 0;
  if ( children )
    XFree( children );
  return parent;
}

static Window or_root( Window window )
{
  return window ? window : DefaultRootWindow( open_display() );
}

Window GetParent( Window hWnd )
{
  return up( up( hWnd ) );
}

int GetClientRect( Window hWnd, RECT *rect )
{
  XWindowAttributes attributes;
  if ( !XGetWindowAttributes( open_display(), hWnd, &attributes ) )
    return 0;
  rect->left = rect->top = 0;
  rect->right = attributes.width;
  rect->bottom = attributes.height;
  return 1;
}

int MapWindowPoints( Window from, Window to, int *points, unsigned int count )
{
  Window child;
  int dx, dy;
  if ( !XTranslateCoordinates( open_display(), or_root( from ), or_root( to ), 0, 0, &dx, &dy, &child ) )
    return 0;
  for ( unsigned int i = 0; i < count; i++ )
  {
    points[2 * i] += dx;
    points[2 * i + 1] += dy;
  }
  return ( dy << 16 ) | ( dx & 0xFFFF );
}

int GetWindowRect( Window hWnd, RECT *rect )
{
  Window frame = up( hWnd );
  if ( !GetClientRect( frame, rect ) )
    return 0;
  MapWindowPoints( frame, 0, &rect->left, 2 );
  return 1;
}
