/*
 * Checks the virus turning and shot launching rules directly on Virus and Ship, without running
 * the engine. Random(1) makes virus construction repeatable.
 */
using System;
using Microsoft.Xna.Framework;
using Xunit;

namespace TALBEFEN.Tests
{
    /// <summary>The rules play rests on: a hunting virus's heading and where a shot starts.</summary>
    public class RuleTests
    {
        // Headings follow the game's convention: rot 0 is up the screen, velocity (sin, -cos).
        static Vector2 Heading(float rot) => new Vector2((float)Math.Sin(rot), -(float)Math.Cos(rot));

        /// <summary>
        /// Ship points up-left, down-left, up-right and down-right of the virus at (100, 100) cover
        /// every quadrant.
        /// </summary>
        [Theory]
        [InlineData(50, 50)]
        [InlineData(50, 150)]
        [InlineData(150, 50)]
        [InlineData(150, 170)]
        public void HuntingVirusTurnsTowardTheShipInEachQuadrant(float x, float y)
        {
            var virus = new Virus(100, 100, 0, new Random(1));
            virus.turn(x, y);
            var toShip = Vector2.Normalize(new Vector2(x, y) - virus.pos);
            Assert.Equal(toShip.X, Heading(virus.rot).X, 4);
            Assert.Equal(toShip.Y, Heading(virus.rot).Y, 4);
        }

        [Fact]
        public void RovingVirusKeepsItsHeading()
        {
            // A type 1 virus ignores the ship and keeps its heading.
            var virus = new Virus(100, 100, 1, new Random(1));
            float rot = virus.rot;
            virus.turn(50, 50);
            Assert.Equal(rot, virus.rot);
        }

        /// <summary>
        /// The velocity is the heading times 20: rot 0 gives (0, −20) and pi/2 gives (20, 0).
        /// </summary>
        [Theory]
        [InlineData(0f, 95f, 100f, 0f, -20f)]
        [InlineData(MathHelper.PiOver2, 100f, 90f, 20f, 0f)]
        public void ShotStartsBackedOffAlongTheFacingAndFliesThatWay(float rot, float x, float y, float vx, float vy)
        {
            var ship = new Ship(new Vector2(100, 100), new Vector2(25, 25), 1);
            ship.currentRot = rot;
            ship.shoot(10, 20);
            var shot = ship.shots.Last.Value;
            Assert.Equal(x, shot.pos.X, 3);
            Assert.Equal(y, shot.pos.Y, 3);
            Assert.Equal(vx, shot.velocity.X, 3);
            Assert.Equal(vy, shot.velocity.Y, 3);
        }
    }
}
