/*
 * Models an enemy virus whose stats depend on its type: type 0 is aimed at the player through
 * turn, while type 1 gets a random starting heading that turn leaves alone.
 */
using System;

using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;

namespace TALBEFEN
{
    class Virus
    {
        public Vector2 pos, origin, velocity;
        public float health, rot, maxSpeed, speed, accel;
        public int type, redirect;
        public bool hurt;

        public Virus(float x, float y, int type, Random random)
        {
            pos.X = x;
            pos.Y = y;
            redirect = 0;
            hurt = false;
            this.type = type;
            // Type 0 is slower but tougher; type 1 is faster with less health. Any other type
            // leaves stats at zero, and speed always starts at maxSpeed.
            if (type == 0)
            {
                maxSpeed = 2.5f;
                health = 5.0f;
                accel = 0.05f;
            }
            if (type == 1)
            {
                maxSpeed = 5.0f;
                health = 3.0f;
                accel = 0.05f;
                // random.Next(0, 360) gives whole degrees 0 to 359.
                rot = MathHelper.ToRadians(random.Next(0, 360));
            }
            speed = maxSpeed;
        }

        public void turn(float playerX, float playerY)
        {
            if (type == 0)
            {
                float a = this.pos.X - playerX;
                float b = this.pos.Y - playerY;

                // Each branch uses the inverse-trig form for the player's quadrant; e.g. virus at
                // (100,100) and player at (50,50) give a=b=50 and rot=asin(-0.707), -45 degrees.
                // If the player shares the virus's X or Y, no branch matches and rot is kept.
                if (playerX < this.pos.X && playerY < this.pos.Y)
                {
                    this.rot = (float)Math.Asin(-a / (Math.Sqrt(Math.Pow(b, 2) + Math.Pow(a, 2))));
                }
                else if (playerX < this.pos.X && playerY > this.pos.Y)
                {
                    this.rot = (float)Math.Acos(-b / (Math.Sqrt(Math.Pow(b, 2) + Math.Pow(a, 2)))) - MathHelper.ToRadians(180);
                }
                else if (playerX > this.pos.X && playerY < this.pos.Y)
                {
                    this.rot = (float)Math.Acos(b / (Math.Sqrt(Math.Pow(b, 2) + Math.Pow(a, 2))));
                }
                else if (playerX > this.pos.X && playerY > this.pos.Y)
                {
                    this.rot = (float)Math.Acos(b / (Math.Sqrt(Math.Pow(b, 2) + Math.Pow(a, 2))));
                }
            }
        }
    }
}
