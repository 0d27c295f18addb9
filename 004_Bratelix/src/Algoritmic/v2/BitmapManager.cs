/*
 * Wraps a GDI+ Bitmap and gives pixel-level read and write access through its locked memory, plus
 * flood fills, a black-pixel area test and a keyed copy of one bitmap onto another. Every pixel
 * access goes through getPixelAddress, which needs _bd to be set, so callers must call Lock first
 * and UnLock afterwards. Lock and UnLock are counted, so nested pairs lock the bits once. GetImage
 * refuses to run while locked, which is why each public fill unlocks before returning the bitmap.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Imaging;
using System.Runtime.InteropServices;

namespace Bratelix.Algoritmic.v2
{
 public class BitmapManager
 {
  private Bitmap _bitmap;
  /// <summary>
  /// Set only while locked; holds Scan0 and Stride for pointer arithmetic.
  /// </summary>
  BitmapData _bd;

  /// <summary>
  /// _depth is bytes per pixel, e.g. a 32-bit format gives 32/8 = 4.
  /// </summary>
  private int _width, _height, _depth;
  private PixelFormat _pf;
  /// <summary>
  /// Nesting count: only the first Lock calls LockBits and only the matching last UnLock releases
  /// it.
  /// </summary>
  private int _lockCount;

  /// <summary>
  /// Width times height, used as the capacity of the FloodFillOld point stack.
  /// </summary>
  private int _stackSize;

  public BitmapManager(Bitmap bmp)
  {
   MultiBitColor.Col(Color.Black);
   this._bitmap = bmp;
   this._height = bmp.Height;
   this._width = bmp.Width;
   this._stackSize = _width*_height;
   _pf = bmp.PixelFormat;
   _depth = Image.GetPixelFormatSize(_pf)/8;
  }

  /// <summary>
  /// Drops one lock level when the object is collected.
  /// </summary>
  ~BitmapManager()
  {
   UnLock();
  }
  public bool Locked {
   get {
    return (_lockCount > 0 && _bd != null);
   }
  }

  /// <summary>
  /// Locks around the clear because ClearBitmapData writes through _bd.
  /// </summary>
  public void Clear(MultiBitColor col)
  {
   Lock();
   ClearBitmapData(col.GetBytes(_pf));
   UnLock();
  }

  public int Height {
   get {
    return _height;
   }
  }

  public int Width {
   get {
    return _width;
   }
  }

  public PixelFormat PixelFormat {
   get {
    return _pf;
   }
  }

  /// <summary>
  /// Throws when the bitmap IS locked, because handing out the Bitmap while its bits are locked
  /// would expose memory still held by LockBits.
  /// </summary>
  private void checkLocked()
  {
   if (!Locked)
    return;
   System.Diagnostics.Debugger.Break();
   throw new InvalidOperationException("The Bitmap is locked");
  }

  public void Lock()
  {
   this.Lock(false);
  }
  /// <summary>
  /// force resets the counter, so the bits are locked again even if earlier Lock calls were never
  /// matched.
  /// </summary>
  private void Lock(bool force)
  {
   if (force) {
    _lockCount = 0;
   }
   // Clamps a negative count to zero before the post-increment test.
   _lockCount = Math.Max(_lockCount, 0);
   if (_lockCount++ > 0)
    return;
   Rectangle r = new Rectangle(Point.Empty, _bitmap.Size);
   _bd = _bitmap.LockBits(r, ImageLockMode.ReadWrite, this._pf);
  }

  public void UnLock()
  {
   this.UnLock(false);
  }

  private void UnLock(bool force)
  {
   if (force)
   {
    // Setting 1 makes the following decrement reach zero, so the bits are released whatever the
    // nesting depth.
    _lockCount = 1;
   }
   _lockCount = Math.Max(_lockCount - 1, 0);
   if (_lockCount > 0)
    return;
   if (_bd != null) {
    // UnlockBits runs only when the bitmap still has the pixel format that was locked.
    if (_bitmap.PixelFormat == this._pf) {
     _bitmap.UnlockBits(_bd);
    }
    _bd = null;
   }
   _lockCount = 0;
  }
  /// <summary>
  /// Pre-increments, so slot 0 is never used; returns false instead of writing once the array is
  /// full.
  /// </summary>
  private bool push(Point p, ref int stackPointer, ref Point[] stack)
  {
   if (stackPointer < _stackSize - 1) {
    stackPointer = stackPointer + 1;
    stack[stackPointer] = p;
    return true;
   } else {
    return false;
   }
  }

  /// <summary>
  /// Stops at stackPointer 0, the empty position left by push.
  /// </summary>
  private bool pop(ref Point p, ref int stackPointer, ref Point[] stack)
  {
   if (stackPointer > 0) {
    p = stack[stackPointer];
    stackPointer = stackPointer - 1;
    return true;
   } else {
    return false;
   }
  }
  unsafe private void ClearBitmapData(byte[] color)
  {
   int depth = this._depth;
   // One row is built by repeating the color bytes, e.g. a 3-byte color on a 2-pixel row gives c0
   // c1 c2 c0 c1 c2.
   byte[] stvc = new byte[Width * depth];
   for (int i = 0; i < stvc.Length; i++)
   {
    int j = i % color.Length;
    stvc[i] = color[j];
   }
   for (int y = 0; y < Height; y++)
   {
    // Rows are addressed by Stride rather than Width*depth because Stride includes any row
    // padding.
    long s = (long)(IntPtr)_bd.Scan0 + _bd.Stride * y;
    IntPtr sc = new IntPtr(s);
    System.Runtime.InteropServices.Marshal.Copy(stvc, 0, sc, stvc.Length);
   }
  }

  /// <summary>
  /// Uses no bounds checks; callers validate x and y and must hold the lock.
  /// </summary>
  unsafe private byte* getPixelAddress(int x, int y)
  {
   IntPtr pnt = _bd.Scan0;
   byte* v0 = (byte*)pnt.ToPointer();
   byte* vLine = v0 + _bd.Stride * y;
   byte* px = vLine + this._depth * x;
   return px;

  }

  /// <summary>
  /// Takes 1-based coordinates and converts them to the 0-based GetPixel.
  /// </summary>
  public MultiBitColor GetPixelColor(int x, int y)
  {
   x--;
   y--;
   return GetPixel(x, y);
  }
  unsafe public MultiBitColor GetPixel(int x, int y)
  {
   if ((x < 0) || (x >= this._width)) {
    throw new IndexOutOfRangeException("x");
   }
   if ((y < 0) || (y >= this._height)) {
    throw new IndexOutOfRangeException("y");
   }

   MultiBitColor cd = MultiBitColor.Empty;

   byte[] bts = new byte[this._depth];
   byte* px = getPixelAddress(x, y);

   for (int i = 0; i < this._depth; i++) {
    bts[i] = px[i];
   }
   // Pixel bytes are read in memory order B, G, R, A, so the indexes are reversed when building
   // the color.
   if (this._depth == 4) {
    byte A = bts[3], R = bts[2], G = bts[1], B = bts[0];
    cd = MultiBitColor.FromColor(Color.FromArgb(A, R, G, B));
   }
   if (this._depth == 3) {
    byte R = bts[2], G = bts[1], B = bts[0];
    cd = MultiBitColor.FromColor(Color.FromArgb(R, G, B));
   }

   if (this._depth == 2) {
    cd = MultiBitColor.FromColor(ColorUtils.FromColor16(bts));
   }
   // A single byte is treated as a grey level and copied to all three channels.
   if (this._depth == 1) {
    byte RGB = bts[0];
    cd = MultiBitColor.FromColor(Color.FromArgb(RGB, RGB, RGB));
   }

   return cd;
  }

  private void SetPixelColor(int x, int y, MultiBitColor newColor)
  {
   x--;
   y--;
   this.SetPixel(x, y, newColor);
  }

  unsafe private void SetPixel(int x, int y, MultiBitColor newColor)
  {
   if ((x < 0) || (x >= this._width)) {
    throw new IndexOutOfRangeException("x");
   }

   if ((y < 0) || (y >= this._height)) {
    throw new IndexOutOfRangeException("y");
   }

   byte[] px = new byte[this._depth];

   // Copies the 24-bit form and forces alpha to 255, so any alpha in newColor is not kept.
   if (this._depth == 4) {
    px[0] = newColor.color24[0];
    px[1] = newColor.color24[1];
    px[2] = newColor.color24[2];
    px[3] = 255;
   }


   if (this._depth == 3) {
    px[0] = newColor.color24[0];
    px[1] = newColor.color24[1];
    px[2] = newColor.color24[2];
   }

   if (this._depth == 2) {
    px[0] = newColor.color16[0];
    px[1] = newColor.color16[1];
   }

   if (this._depth == 1) {
    px[0] = newColor.color24[0];
   }

   byte* v = getPixelAddress(x, y);
   for (int i = 0; i < this._depth; i++) {
    v[i] = px[i];
   }
  }

  public MultiBitColor this[int x, int y]
  {
   get {
    return GetPixel(x, y);
   }
   set {
    SetPixel(x, y, value);
   }
  }

  /// <summary>
  /// Scanline fill with an explicit stack: each popped point expands left and right over oldColor,
  /// paints the run, and pushes matching pixels directly above and below.
  /// </summary>
  public Bitmap FloodFillOld(int xStart, int yStart, MultiBitColor newColor)
  {
   return FloodFillOld(xStart, yStart, newColor, null);
  }
  public Bitmap FloodFillOld(int xStart, int yStart, MultiBitColor newColor, MultiBitColor? oldColorX)
  {
   this.Lock();
   MultiBitColor oldColor;
   if (oldColorX == null) { oldColor = this.GetPixel(xStart, yStart); } else { oldColor = oldColorX.Value; }
   // Returns early when the colors match, because painting would never change the pixels and the
   // fill would never stop.
   if (newColor == oldColor) { this.UnLock(); return this.GetImage(); }

   Point[] stack = new Point[_stackSize]; // To remember the points to check
   int stackPointer = 0; // points to the top of the stack
   push(new Point(xStart, yStart), ref stackPointer, ref stack);

   Point point = new Point();
   while (pop(ref point, ref stackPointer, ref stack)) {
    int x1, x2, y;
    int x = point.X, y1 = point.Y;
    x2 = x;
    x1 = x;
    y = y1 - 1;
    int y2;
    // y2 = -1 marks the bottom row so no row below is checked; y becomes -1 on the top row and is
    // rejected by y >= 0.
    if (y1 < (this.Height - 1)) { y2 = y1 + 1; } else { y2 = -1; }
    for (; x2 < (this.Width - 1) && this[x2 + 1, y1] == oldColor; x2++) ;
    for (; x1 > 0 && this[x1 - 1, y1] == oldColor; x1--) ;
    for (x = x1; x <= x2; x++) {

     this[x, y1] = newColor; // it is important that we Mark the Queued points, otherwise it will result in infinite loop

     if (y >= 0 && this[x, y] == oldColor) {
      push(new Point(x, y), ref stackPointer, ref stack);
     }
     if (y2 >= 0 && this[x, y2] == oldColor) {
      push(new Point(x, y2), ref stackPointer, ref stack);
     }
    }
   }
   this.UnLock();
   return GetImage();
  }

  public Bitmap FloodFill(int xStart, int yStart, MultiBitColor newColor)
  {
   return FloodFill(xStart, yStart, newColor, null);
  }

  /// <summary>
  /// Scanline fill from a 0-based start. If newColor equals oldColor nothing is filled.
  /// </summary>
  public Bitmap FloodFill(int xStart, int yStart, MultiBitColor newColor, MultiBitColor? oldColorX)
  {
   this.Lock();

   MultiBitColor oldColor;
   if (oldColorX == null) { oldColor = this.GetPixel(xStart, yStart); } else { oldColor = oldColorX.Value; }
   if (newColor == oldColor) { this.UnLock(); return this.GetImage(); }

   Point point = new Point(xStart, yStart);
   Queue<Point> stack = new Queue<Point>();
   stack.Enqueue(point);

   // Dequeued points are checked again because the same point may have been queued more than once
   // and painted since.
   while (stack.Count > 0) {
    Point a = stack.Dequeue();
    if (this[a.X, a.Y] == oldColor) {
     // west starts at the point itself and east one pixel to its right, so the two loops cover the
     // run without painting the start twice.
     Point west = a, east = new Point(a.X + 1, a.Y);
     // The west loop stops at x > 0 and the east loop stops before width - 1, so the first and
     // last columns are not painted here.
     while ((west.X > 0) && this[west.X, west.Y] == oldColor) {
      this[west.X, west.Y] = newColor;

      if ((west.Y > 0) && (this[west.X, west.Y - 1] == oldColor))
       stack.Enqueue(new Point(west.X, west.Y - 1));
      if ((west.Y < (this._height - 1)) && (this[west.X, west.Y + 1] == oldColor))
       stack.Enqueue(new Point(west.X, west.Y + 1));

      west.X--;
     }
     while ((east.X < (this._width - 1)) && this[east.X, east.Y] == oldColor) {
      this[east.X, east.Y] = newColor;

      if ((east.Y > 0) && (this[east.X, east.Y - 1] == oldColor))
       stack.Enqueue(new Point(east.X, east.Y - 1));
      if ((east.Y < (this._height - 1)) && (this[east.X, east.Y + 1] == oldColor))
       stack.Enqueue(new Point(east.X, east.Y + 1));

      east.X++;
     }
    }
   }
   // Unlock comes before GetImage, which throws while the bitmap is locked.
   this.UnLock();

   return this.GetImage();
  }

  public Bitmap GetImage()
  {
   this.checkLocked();
   return this._bitmap;
  }

  /// <summary>
  /// Copies the image into a canvas one pixel larger on every side and filled with oldColor, so the
  /// columns FloodFill does not paint fall on the border, then draws the result back at (-1, -1).
  /// Temp coordinates (x, y) correspond to original pixel (x - 1, y - 1).
  /// </summary>
  public void FillBitmapArea(int x, int y, MultiBitColor newColor, MultiBitColor oldColor)
  {
   Bitmap tempImg = new Bitmap(Width + 2, Height + 2, _pf);
   BitmapManager btmpMnz = new BitmapManager(tempImg);

   btmpMnz.Clear(oldColor);

   Graphics grp = Graphics.FromImage(tempImg);
   grp.DrawImage(GetImage(), 1, 1);
   grp.Dispose();

   btmpMnz.FloodFill(x, y, newColor, oldColor);

   Graphics grp2 = Graphics.FromImage(GetImage());
   grp2.DrawImage(btmpMnz.GetImage(), -1, -1);
   grp2.Dispose();
   tempImg.Dispose();
  }

  /// <summary>
  /// Returns false if the area runs past the bottom or contains a black pixel. Because
  /// GetPixelColor subtracts 1, x = 2 and width = 3 check columns 2, 3 and 4.
  /// </summary>
  public bool CheckBitmap(int x, int y, int width, int height)
  {
   this.Lock();
   if ((y + height) <= Height) {
    for (int i = 1; i <= width; i++) {
     for (int j = 1; j <= height; j++) {
      MultiBitColor col = this.GetPixelColor(i + x, j + y);
      if (col == MultiBitColor.Col(Color.Black)) {
       this.UnLock();
       return false;
      }
     }
    }
   } else {
    this.UnLock();
    return false;
   }
   this.UnLock();
   return true;
  }

  public void WrapBitmaps(BitmapManager src, int xDest, int yDest, MultiBitColor baseColor)
  {
   // Returns without copying when the two pixel formats differ, since pixels are copied as
   // format-specific values.
   if (this._pf != src.PixelFormat) return;
   this.Lock();
   src.Lock();
   Rectangle destRect = new Rectangle(Point.Empty, new Size(this._width, this._height));
   Rectangle rectSrc = new Rectangle(new Point(xDest, yDest), new Size(src._width, src._height));
   Rectangle commonRectangle = destRect;
   // Only the overlap is visited: a 10x10 source at (5, 5) on a 12x12 destination covers
   // destination columns 5 to 11, which are source columns 0 to 6.
   commonRectangle.Intersect(rectSrc);
   int srcX = rectSrc.X;
   int srcY = rectSrc.Y;
   int l = commonRectangle.Left;
   int r = commonRectangle.Right;
   int t = commonRectangle.Top;
   int b = commonRectangle.Bottom;
   for (int y = t; y < b; y++) {
    for (int x = l; x < r; x++) {
     int srcPx = x - srcX;
     int srcPy = y - srcY;
     MultiBitColor mbSrcPix = src[srcPx, srcPy];
     // Empty pixels and pixels equal to baseColor are skipped, so baseColor works as a transparent
     // key.
     if (mbSrcPix != MultiBitColor.Empty && mbSrcPix != baseColor) {
      this[x, y] = mbSrcPix;
     }
    }
   }
   src.UnLock();
   this.UnLock();
  }
 }
}
