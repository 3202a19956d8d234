/*
 * Plain data structs for bitmap font metrics: one pairs a file name with two integers, the other
 * holds a glyph's bitmap id, origin, size, advance width and left side bearing. BitmapFont reads
 * them from a font's XML description and draws strings glyph by glyph from its bitmaps.
 */
using System.Collections.Generic;
using System.IO;
using System.Xml;

using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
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

    class BitmapFont
    {
        Dictionary<int, BitmapInfo> bitmaps = new Dictionary<int, BitmapInfo>();
        Dictionary<char, GlyphInfo> glyphs = new Dictionary<char, GlyphInfo>();
        Dictionary<int, Texture2D> textures = new Dictionary<int, Texture2D>();
        SpriteBatch spriteBatch;
        string strPath;

        /// <summary>
        /// Reads the font description: each bitmap element gives a BitmapInfo by its id, each
        /// glyph element a GlyphInfo by its character. Bitmap file names are relative to the XML.
        /// </summary>
        public BitmapFont(string strFontFilename)
        {
            strPath = Path.GetDirectoryName(strFontFilename);

            XmlDocument doc = new XmlDocument();
            using (Stream stream = TitleContainer.OpenStream(strFontFilename))
            {
                doc.Load(stream);
            }

            foreach (XmlElement node in doc.DocumentElement.GetElementsByTagName("bitmap"))
            {
                BitmapInfo bitmap;
                bitmap.strFilename = node.GetAttribute("name");
                bitmap.nX = int.Parse(node.GetAttribute("width"));
                bitmap.nY = int.Parse(node.GetAttribute("height"));
                bitmaps[int.Parse(node.GetAttribute("id"))] = bitmap;
            }

            foreach (XmlElement node in doc.DocumentElement.GetElementsByTagName("glyph"))
            {
                GlyphInfo glyph;
                glyph.nBitmapID = int.Parse(node.GetAttribute("bitmap"));
                glyph.nOriginX = int.Parse(node.GetAttribute("x"));
                glyph.nOriginY = int.Parse(node.GetAttribute("y"));
                glyph.nWidth = int.Parse(node.GetAttribute("width"));
                glyph.nHeight = int.Parse(node.GetAttribute("height"));
                glyph.nAdvanceWidth = int.Parse(node.GetAttribute("advance"));
                glyph.nLeftSideBearing = int.Parse(node.GetAttribute("lsb"));
                glyphs[node.GetAttribute("ch")[0]] = glyph;
            }
        }

        /// <summary>
        /// Makes the bitmaps' textures and the SpriteBatch that DrawString uses on this device.
        /// </summary>
        public void Reset(GraphicsDevice device)
        {
            spriteBatch = new SpriteBatch(device);
            foreach (KeyValuePair<int, BitmapInfo> bitmap in bitmaps)
            {
                using (Stream stream = TitleContainer.OpenStream(Path.Combine(strPath, bitmap.Value.strFilename)))
                {
                    textures[bitmap.Key] = Texture2D.FromStream(device, stream);
                }
            }
        }

        /// <summary>
        /// Draws text with its top left at x, y. Each glyph is placed at its left side bearing and
        /// the pen moves on by its advance width; characters the font lacks are skipped.
        /// </summary>
        public void DrawString(int x, int y, Color color, string text)
        {
            // The bitmaps are not premultiplied, as XNA 2.0's AlphaBlend expected.
            spriteBatch.Begin(SpriteSortMode.Deferred, BlendState.NonPremultiplied);
            foreach (char c in text)
            {
                GlyphInfo glyph;
                if (glyphs.TryGetValue(c, out glyph))
                {
                    spriteBatch.Draw(textures[glyph.nBitmapID], new Vector2(x + glyph.nLeftSideBearing, y),
                        new Rectangle(glyph.nOriginX, glyph.nOriginY, glyph.nWidth, glyph.nHeight), color);
                    x += glyph.nAdvanceWidth;
                }
            }
            spriteBatch.End();
        }
    }
}
