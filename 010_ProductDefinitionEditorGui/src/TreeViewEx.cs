using System;
using System.Windows.Forms;
using System.Drawing;
using System.Runtime.InteropServices;
using System.ComponentModel;

/// <summary>
/// TreeView that paints through an off-screen bitmap the size of the control and suppresses
/// background erasing, so repaints do not flicker.
/// </summary>
[Designer("System.Windows.Forms.Design.TreeViewDesigner, System.Design, Version=1.0.3300.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a"),
DefaultProperty("Nodes"),
DefaultEvent("AfterSelect")]
public class TreeViewEx : TreeView
{
	public TreeViewEx()
	{
	}


	// Track double buffer drawing
	private Bitmap internalBitmap;
	private Graphics internalGraphics;

	// PInvoke declarations
	[StructLayout(LayoutKind.Sequential)]
	public struct RECT
	{
		public int left;
		public int top;
		public int right;
		public int bottom;
	}

	[StructLayout(LayoutKind.Sequential)]
	public struct PAINTSTRUCT
	{
		public IntPtr hdc;
		public int fErase;
		public RECT rcPaint;
		public int fRestore;
		public int fIncUpdate;
		public int Reserved1;
		public int Reserved2;
		public int Reserved3;
		public int Reserved4;
		public int Reserved5;
		public int Reserved6;
		public int Reserved7;
		public int Reserved8;
	}


	[DllImport("User32.dll")]
	public static extern int GetUpdateRect(IntPtr hwnd, ref RECT rect, bool erase);

	[DllImport("User32.dll", SetLastError = true)]
	public static extern bool GetWindowRect(IntPtr handle, ref RECT rect);

	[DllImport("User32.dll")]
	public static extern IntPtr BeginPaint(IntPtr hWnd, ref PAINTSTRUCT paintStruct);

	[DllImport("User32.dll")]
	public static extern bool EndPaint(IntPtr hWnd, ref PAINTSTRUCT paintStruct);

	private void DisposeInternal()
	{
		if(internalGraphics != null)
			internalGraphics.Dispose();

        if (internalBitmap != null)
            internalBitmap.Dispose();
	}

	protected override void Dispose(bool disposing)
	{
		if(disposing) 
			DisposeInternal();

		base.Dispose (disposing);	
	}

	/// <summary>
	/// Re-exposes Paint so it appears in the designer and property grid; handlers still attach to
	/// the base event.
	/// </summary>
	[Browsable(true), EditorBrowsable(EditorBrowsableState.Always)]
	public new event PaintEventHandler Paint
	{
			add {base.Paint += value;}
			remove {base.Paint -= value;}
	}


	protected override void OnResize(EventArgs e)
	{
		// The bitmap is rebuilt only when the control size changes. A zero width or height keeps
		// the old buffer.
		if(internalBitmap == null || internalBitmap.Width != Width || internalBitmap.Height != Height)
		{
			// This protects against getting a "Parameter must be positive"
			// exception during the control Resize events.
			if(Width != 0 && Height!= 0)
			{
				DisposeInternal();
				internalBitmap = new Bitmap(Width, Height);			
				internalGraphics = Graphics.FromImage(internalBitmap);
			}
		}

		base.OnResize(e);
	}

	protected override void WndProc(ref Message message)
	{
		// The user32 paint calls exist only on Windows; elsewhere (Mono) the tree paints itself
		// as a plain TreeView.
		if (Environment.OSVersion.Platform != PlatformID.Win32NT)
		{
			base.WndProc(ref message);
			return;
		}
		switch(message.Msg)
		{
			case 0x000F:	// WM_PAINT	
			{
				// This protects against getting into the OnResize()
				// routine because OnResize() creates a new internalGraphics.
				if(internalGraphics == null)
					OnResize(EventArgs.Empty);

				RECT paintRect = new RECT();
				// A zero result means nothing is invalid. The message then goes to base.WndProc
				// unchanged.
				int isUpdate = GetUpdateRect(message.HWnd, ref paintRect, false);
				if(isUpdate != 0)	// For OnPaint() events, rcPaint is 0,0,0,0
				{
					PAINTSTRUCT paintStruct = new PAINTSTRUCT();
            		using (Graphics graphics = Graphics.FromHdc(BeginPaint(message.HWnd, ref paintStruct)))
					{
						IntPtr hDC = internalGraphics.GetHdc();
						// 0x0318 is WM_PRINTCLIENT. It asks the default procedure to render the
						// tree into the off-screen DC.
						Message dcMessage = Message.Create(Handle, 0x0318, hDC, (IntPtr) 0);

						// Trick the system into doing paint message defaults using
						// off screen DC so base paint routines can
						// continue to ensure paint code for all other events
						// hooked from paint message such as background.
						DefWndProc(ref dcMessage);
						// The HDC has to be released before OnPaint draws with internalGraphics,
						// because the Graphics cannot be used while its HDC is held.
						internalGraphics.ReleaseHdc(hDC);

						// Draw using the internalGraphics shadow context
						OnPaint(new PaintEventArgs(internalGraphics, Rectangle.FromLTRB(paintRect.left, paintRect.top, paintRect.right, paintRect.bottom)));

						// Now draw to our actual context in "doublebuffered" way
						graphics.DrawImage(internalBitmap, 0, 0);
					}

					// Protect the paint rect drawing
					EndPaint(message.HWnd, ref paintStruct);
					// Returning here skips base.WndProc, so the default painting never draws over
					// the buffered result.
					return;
				}
				break;
			}

			case 0x0014:	// WM_ERASEBKGND
				return;	// We'll draw the background in OnPaint(), avoid flicker
				
			default:
				break;
	
		}

		base.WndProc(ref message);	
	}
}
