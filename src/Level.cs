/*
 * Tracks the playable area and the enemy count that decides a win.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;

namespace TALBEFEN
{
    class Level
    {
        public Vector2 size, lowerSize;
        public int enemiesLeft, level;

        public Level(float width, float height)
        {
            // Size is the given width and height less a 150 margin, e.g. 800 by 600 gives 650 by
            // 450.
            lowerSize.X = 150.0f;
            lowerSize.Y = 150.0f;
            size.X = width - lowerSize.X;
            size.Y = height - lowerSize.Y;
            level = 0;
            enemiesLeft = level;
        }

        public bool victory()
        {
            // True only when enemiesLeft is exactly zero, which it already is right after
            // construction.
            if (enemiesLeft == 0)
            {
                return true;
            }
            return false;
        }
    }
}
