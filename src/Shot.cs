/*
 * Sets a shot's damage, recharge time and speed from its weapon type; position, velocity, rotation
 * and size are filled in by Ship.shoot.
 */
using Microsoft.Xna.Framework;

namespace TALBEFEN
{
    class Shot
    {
        public int type;
        public Vector2 pos, velocity;
        public float speed, recharge, rot, damage, width, height;
        public Vector2 origin = new Vector2(0, 0);

        /// <summary>
        /// Types other than 0, 1 and 2 leave damage, recharge and speed at zero.
        /// </summary>
        public Shot(int type)
        {
            if (type == 0)
            {
                damage = 1;
                recharge = 0.5f;
                speed = 20f;
            }
            else if (type == 1)
            {
                damage = 1;
                recharge = 0.3f;
                speed = 30f;
            }
            else if (type == 2)
            { 
                damage = 2.5f;
                recharge = 0.8f;
                speed = 20f;
            }

            this.type = type;
        }
    }
}
