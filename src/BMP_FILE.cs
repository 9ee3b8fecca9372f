/*
 * Reads a 24-bit bitmap through a FileControl and converts its pixels to 16-bit RGB565 bytes. The
 * constructor reads the 14-byte file header and then the 40-byte info header, in that order, since
 * each read carries on from where the last one ended. SET_BDATA must then be called with the same
 * FileControl: it seeks to the pixel offset, fills BDATA_888 and derives BDATA_565. bmp_ok and
 * size_ok check the headers against an expected type and size.
 */
using System;
using System.Collections.Generic;
using System.Drawing;

namespace EasyWriter_6
{
    class BMP_FILE
    {
        ~BMP_FILE()
        {
            BDATA_888.Clear();
            BDATA_565.Clear();
        }
        class BITMAPFILEHEADER
        {
            public UInt16 bfType;
            public UInt32 bfSize;
            public UInt16 bfReserved1;
            public UInt16 bfReserved2;
            public UInt32 bfOffBits;

            public BITMAPFILEHEADER()
            {
                
            }
        }
        class BITMAPINFOHEADER
        {
            public UInt32 biSize;
            public UInt32 biWidth;
            public UInt32 biHeight;
            public UInt16 biPlanes;
            public UInt16 biBitCount;
            public UInt32 biCompression;
            public UInt32 biSizeImage;
            public UInt32 biXPelsPerMeter;
            public UInt32 biYPelsPerMeter;
            public UInt32 biClrUsed;
            public UInt32 biClrImportant;
            public BITMAPINFOHEADER()
            {
            }

        }
        private BITMAPFILEHEADER BFH = new BITMAPFILEHEADER();
        private BITMAPINFOHEADER BIH = new BITMAPINFOHEADER();
        /// <summary>
        /// Raw pixel bytes as stored in the file, three per pixel in blue, green, red order;
        /// BDATA_565 holds two bytes per pixel, low byte first.
        /// </summary>
        public List<Byte> BDATA_888 = new List<byte>();
        public List<Byte> BDATA_565 = new List<byte>();

        public BMP_FILE(FileControl fc)
        {
            SET_BFH(fc);
            SET_BIH(fc);

        }

        private bool SET_BFH(FileControl FC)
        {
            if(FC == null )
            {
                return false;
            }
            // Fields are read in the order they sit in the header, so changing the order of these
            // calls would put values into the wrong fields.
            BFH.bfType = (UInt16)FC.ReadInt16(0);
            BFH.bfSize = (UInt32)FC.ReadInt32(0);
            BFH.bfReserved1 = (UInt16)FC.ReadInt16(0);
            BFH.bfReserved2 = (UInt16)FC.ReadInt16(0);
            BFH.bfOffBits = (UInt32)FC.ReadInt32(0);
            return true;
        }

        private bool SET_BIH(FileControl FC)
        {
            if (FC == null)
            {
                return false;
            }
            BIH.biSize = (UInt32)FC.ReadInt32(0);
            BIH.biWidth = (UInt32)FC.ReadInt32(0);
            BIH.biHeight = (UInt32)FC.ReadInt32(0);
            BIH.biPlanes = (UInt16)FC.ReadInt16(0);
            BIH.biBitCount = (UInt16)FC.ReadInt16(0);
            BIH.biCompression = (UInt32)FC.ReadInt32(0);
            BIH.biSizeImage = (UInt32)FC.ReadInt32(0);
            BIH.biXPelsPerMeter = (UInt32)FC.ReadInt32(0);
            BIH.biYPelsPerMeter = (UInt32)FC.ReadInt32(0);
            BIH.biClrUsed = (UInt32)FC.ReadInt32(0);
            BIH.biClrImportant = (UInt32)FC.ReadInt32(0);
            return true;
        }

        public bool SET_BDATA(FileControl FC)
        {
            if(FC == null)
            {
                return false;
            }
            FC.SetNowPosition(GetOffset_H2D());
            // Reads bfSize minus bfOffBits bytes: for bfSize 230454 and bfOffBits 54 that is
            // 230400 bytes, a 320 by 240 image at three bytes per pixel. GetImageSize is evaluated
            // again on each pass.
            for(var i = 0; i < GetImageSize(); i++)
            {
                BDATA_888.Add((Byte)FC.ReadByte(0));
            }
            Convert_To565();
            return true;
        }

        private void Convert_To565()
        {
            Byte R, G, B;
            int b888_idx = 0;
            // Takes three bytes per pixel for width times height pixels, so BDATA_888 must hold at
            // least 3×width×height bytes or the list indexer throws.
            for(var i = 0; i < GetHeight() * GetWidth(); i++)
            {
                B = BDATA_888[b888_idx++];
                G = BDATA_888[b888_idx++];
                R = BDATA_888[b888_idx++];
                // Packs 5 bits of blue, 6 of green and 5 of red into a little-endian word: for
                // B=0xFF, G=0x80, R=0x00 the low byte is 0x1F and the high byte is 0x04, giving
                // 0x041F.
                BDATA_565.Add((Byte)(((G<<3) & 0b11100000) | ((B >> 3) & 0b00011111)));
                BDATA_565.Add((Byte)((R & 0b11111000) | ((G >> 5) & 0b00000111)));
            }
        }

        public UInt32 GetWidth()
        {
            return BIH.biWidth;
        }
        public UInt32 GetHeight()
        {
            return BIH.biHeight;
        }
        public UInt32 GetImageSize()
        {
            return BFH.bfSize - BFH.bfOffBits;
        }
        public UInt32 GetOffset_H2D()
        {
            return BFH.bfOffBits;
        }

        public bool bmp_ok()
        {
            if (BFH.bfType != 0x4d42)//ファイルがBMPであるか判定
            {
                return false;
            }
            return true;
        }

        public bool size_ok(System.Drawing.Size size)
        {
            // Width and height are unsigned, so both sides widen to long for the comparison, and a
            // negative Size dimension never matches.
            if (size.Width != GetWidth() || size.Height != GetHeight())
            {
                return false;
            }
            return true;
        }




    }
}
