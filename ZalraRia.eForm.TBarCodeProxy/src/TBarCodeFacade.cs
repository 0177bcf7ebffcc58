/*
 * Draws a barcode of a named type into a Graphics rectangle and draws a text message instead when
 * drawing fails. DrawBarCode wraps DrawTBarCode, which checks the device, shifts the rectangle for
 * printers and draws the barcode.
 */
using System;
using System.Runtime.InteropServices;
using System.Drawing;
using System.Drawing.Imaging;
using ZalraRia.eForm.PlugInIF;

using TECIT.TBarCode;

namespace ZalraRia.eForm.TBarCodeProxy
{
    public class TBarCodeFacade : ITBarCode                
    {
		[DllImport("gdi32.dll", CharSet = CharSet.Auto, SetLastError=true, ExactSpelling=true)] 
		public static extern int GetDeviceCaps(IntPtr hDC, int nIndex); 
        
        public void DrawBarCode(string barCodeType, Graphics g, Point startPos, Size size, string value, bool isTextVisible)
        {         
            // 바코드 생성시 플러그인을 찾지 못하면 문자열이 바코드 위치에 출력됨
            try
            {
                // Any exception from here, including an unknown type name, becomes a message drawn
                // in the target rectangle.
                DrawTBarCode(barCodeType, g, startPos, size, value, isTextVisible);              
            }
            catch
            {
                g.DrawString("바코드 플러그인 설치 및 설정을 확인 하십시오.", new Font("맑은 고딕", 7f), Brushes.Black, new RectangleF((float)startPos.X, (float)startPos.Y, (float)size.Width, (float)size.Height));               
            }
        }

        public static void DrawTBarCode(string barCodeType, Graphics g, Point startPos, Size size, string value, bool isTextVisible)
        {
            Barcode barCode = new Barcode();

            int offsetX = 0;            
            int offsetY = 0;

            IntPtr hDC = g.GetHdc();
            // Index 2 asks GDI for the device technology, and the handle is released before g is
            // used again.
            int DeviceType = GetDeviceCaps(hDC, 2);
            g.ReleaseHdc(hDC);

            // A result of 2 marks a raster printer, so the rectangle is shifted; start (200,150)
            // becomes (91,48).
            if (DeviceType == 2)
            {
                offsetX = -109;
                offsetY = -102;
            }

            Rectangle barRect = new Rectangle(startPos.X + offsetX, startPos.Y + offsetY, size.Width, size.Height);
            barCode.BoundingRectangle = barRect;
            barCode.IsTextVisible = isTextVisible;
            barCode.TextClipping = false;
            // Parse throws on an unknown name.
            barCode.BarcodeType = (BarcodeType)Enum.Parse(typeof(BarcodeType), barCodeType);
            barCode.Data = value;

            try
            {               
                barCode.Draw(g);
            }
            catch
            {
                g.DrawString("바코드 생성 오류", new Font("맑은 고딕", 11f), Brushes.Black, startPos);
            }
        }
    }
}
