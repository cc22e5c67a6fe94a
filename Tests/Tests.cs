/*
 * Checks that Interop05Class echoes its input, that Lipstick.AttachDropShadow turns pixels just
 * past a button's right and bottom edges gray, and that the API wrappers match WinForms geometry.
 */
using System.Drawing;
using System.Windows.Forms;
using Interop05;
using Interop07;
using Xunit;

public class Tests
{
    [Fact]
    public void Interop05HandsTheMessageBack()
    {
        Assert.Equal("hello", new Interop05Class().CallDotNet("hello"));
        Assert.Equal("hello", Interop05Class.Interop05LinkTest("hello"));
    }

    /// <summary>
    /// Copies the single screen pixel at the control-relative point, so it reads whatever is on
    /// screen there and needs the form to be shown.
    /// </summary>
    static int PixelAt(Control control, int x, int y)
    {
        using (var bitmap = new Bitmap(1, 1))
        {
            using (var g = Graphics.FromImage(bitmap))
                g.CopyFromScreen(control.PointToScreen(new Point(x, y)), Point.Empty, bitmap.Size);
            return bitmap.GetPixel(0, 0).ToArgb();
        }
    }

    [Fact]
    public void LipstickShadowsTheButtonOnItsForm()
    {
        using (var form = new Form { BackColor = Color.White })
        {
            var button = new Button { Size = new Size(80, 30) };
            form.Controls.Add(button);
            form.Show();
            Application.DoEvents();
            // (80, 15) is the first column past the 80-wide button, so before the shadow it shows
            // the white form.
            Assert.Equal(Color.White.ToArgb(), PixelAt(button, 80, 15));

            new Lipstick().AttachDropShadow((int)button.Handle);
            button.Refresh();
            Application.DoEvents();
            Assert.Equal(Color.Gray.ToArgb(), PixelAt(button, 80, 15));
            // (40, 30) is the first row below the 30-tall button.
            Assert.Equal(Color.Gray.ToArgb(), PixelAt(button, 40, 30));

            var client = API.GetClientRect(button.Handle);
            Assert.Equal(button.ClientSize, new Size(client.Right, client.Bottom));

            var points = new API.POINT[1];
            API.MapWindowPoints(button.Handle, System.IntPtr.Zero, points, 1);
            Assert.Equal(button.PointToScreen(Point.Empty), new Point(points[0].x, points[0].y));
        }
    }
}
