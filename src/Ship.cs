/*
 * Holds the player's ship: its position, motion tuning, lives, weapon choice and the list of shots
 * in flight. The constructor sets movement stats by ship type. shoot spawns a Shot of the current
 * weapon and appends it to shots. getRecharge reports that weapon's recharge time so callers can
 * pace firing.
 */
using System;
using System.Collections.Generic;

using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;

namespace TALBEFEN
{
    class Ship
    {
        public Vector2 pos;
        public Vector2 origin;
        public Vector2 velocity;
        public LinkedList<Shot> shots;
        public float maxSpeed;
        public int lives;
        public int shipType;
        public int weaponType;
        public float accel, speed, friction, rot, currentRot, rotspeed;

        /// <summary>
        /// Ship types 1 to 3 each get their own turn rate, top speed, friction and acceleration,
        /// all starting at rotation pi and at rest; any other type leaves these at zero.
        /// </summary>
        public Ship(Vector2 position, Vector2 tex, int type)
        {
            pos = position;
            origin = tex;
            velocity = new Vector2(0, 0);
            lives = 3;
            weaponType = 0;
            shipType = type;
            shots = new LinkedList<Shot>();

            if (shipType == 1)
            {
                rot = (float)Math.PI;
                currentRot = rot;
                rotspeed = 0.1f;
                maxSpeed = 7.0f;
                friction = 0.02f;
                accel = 0.15f;
                speed = 0.0f;
            }
            else if (shipType == 2)
            {
                rot = (float)Math.PI;
                currentRot = rot;
                rotspeed = 0.07f;
                maxSpeed = 9.0f;
                friction = 0.03f;
                accel = 0.3f;
                speed = 0.0f;
            }
            else if (shipType == 3)
            {
                rot = (float)Math.PI;
                currentRot = rot;
                rotspeed = 0.15f;
                maxSpeed = 5.0f;
                friction = 0.02f;
                accel = 0.1f;
                speed = 0.0f;
            }
        }

        public void shoot(float width, float height)
        {
            Shot shot = new Shot(weaponType);

            shot.width = width;
            shot.height = height;
            shot.rot = currentRot;
            // Backs the spawn point off by half the given width and height along the rotation; at
            // rotation 0 a 10-wide shot starts 5 left of pos.
            shot.pos.X = pos.X - shot.width / 2 * (float)Math.Cos(shot.rot);
            shot.pos.Y = pos.Y - shot.height / 2 * (float)Math.Sin(shot.rot);
            // Subtracting 90 degrees makes rotation 0 fire along negative Y: cos(-90°)=0 and
            // sin(-90°)=-1, so velocity is (0, -speed).
            shot.velocity.X = shot.speed * (float)Math.Cos(shot.rot - MathHelper.ToRadians(90));
            shot.velocity.Y = shot.speed * (float)Math.Sin(shot.rot - MathHelper.ToRadians(90));

            shots.AddLast(shot);
        }

        public float getRecharge()
        {
            // A throwaway Shot is built only to read the recharge for weaponType, e.g. 0.3 for
            // type 1.
            Shot shot = new Shot(weaponType);

            return shot.recharge;
        }
    }
}
