/*
 * Plain data structs for bitmap font metrics: one pairs a file name with two integers, the other
 * holds a glyph's bitmap id, origin, size, advance width and left side bearing.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.GamerServices;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;

namespace TALBEFEN
{
    struct BitmapInfo
    {
        public string strFilename;
        public int nX;
        public int nY;
    };

    struct GlyphInfo
    {
        public int nBitmapID;
        public int nOriginX;
        public int nOriginY;
        public int nWidth;
        public int nHeight;
        public int nAdvanceWidth;
        public int nLeftSideBearing;
    };
}
