/*
 * Shows a form whose button sends the text box contents through Interop05Class.CallDotNet and puts
 * the result in the label.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using Interop05;
using Interop07;

static class Example
{
  [STAThread]
  static void Main()
  {
    var form = new Form { Text = "Example" };
    var textBox = new TextBox { Bounds = new Rectangle( 20, 20, 160, 24 ) };
    var button = new Button { Bounds = new Rectangle( 20, 60, 100, 30 ), Text = "Call .NET" };
    var label = new Label { Bounds = new Rectangle( 20, 110, 240, 24 ) };
    button.Click += ( sender, e ) => label.Text = new Interop05Class().CallDotNet( textBox.Text );
    // The handles exist by Load, so the text box and button handles passed to AttachDropShadow
    // refer to windows that have been created.
    form.Load += ( sender, e ) =>
    {
      new Lipstick().AttachDropShadow( (int)textBox.Handle );
      new Lipstick().AttachDropShadow( (int)button.Handle );
    };
    form.Controls.AddRange( new Control[] { textBox, button, label } );
    Application.Run( form );
  }
}
