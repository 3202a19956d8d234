using System;
using System.Collections.Generic;
using System.Reflection;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Input;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace TALBEFEN.Tests
{
    /// <summary>
    /// Runs the real GameEngine one frame at a time under Xvfb, holding keys through MonoGame's
    /// keyboard, and reads the engine's fields.
    /// </summary>
    sealed class GameDriver : IDisposable
    {
        public readonly GameEngine Game = new GameEngine();
        public bool Exited;
        readonly List<Keys> held = new List<Keys>();

        public GameDriver()
        {
            typeof(Keyboard).GetMethod("SetKeys", BindingFlags.NonPublic | BindingFlags.Static)
                .Invoke(null, new object[] { held });
            Game.IsFixedTimeStep = false; // one Update per frame
            Game.Exiting += (s, e) => Exited = true;
            Game.RunOneFrame();
        }

        public void Frames(int n)
        {
            for (int i = 0; i < n; i++)
                Game.RunOneFrame();
        }

        /// <summary>Holds the keys for n frames, then lets them go.</summary>
        public void Hold(int n, params Keys[] keys)
        {
            held.AddRange(keys);
            Frames(n);
            held.Clear();
        }

        public T Get<T>(string field) => (T)Field(Game, field).GetValue(Game);
        public void Set(string field, object value) => Field(Game, field).SetValue(Game, value);
        public static FieldInfo Field(object o, string name) =>
            o.GetType().GetField(name, BindingFlags.NonPublic | BindingFlags.Public | BindingFlags.Instance);

        internal StateManager Stm => Get<StateManager>("stm");
        internal Ship Ship => Get<Ship>("ship");
        internal Level Level => Get<Level>("level");
        internal LinkedList<Virus> Virii => Get<LinkedList<Virus>>("virii");

        /// <summary>Draws one frame through the engine's Draw and reads back a part of it.</summary>
        public Color[] Screen(Rectangle area)
        {
            Game.GetType().GetMethod("Draw", BindingFlags.NonPublic | BindingFlags.Instance)
                .Invoke(Game, new object[] { new GameTime() });
            var data = new Color[area.Width * area.Height];
            Game.GraphicsDevice.GetBackBufferData(area, data, 0, data.Length);
            return data;
        }

        /// <summary>Menu "new", then the select screen's Enter after moving the choice.</summary>
        public void StartGame(Keys move = Keys.None)
        {
            Hold(20, Keys.Enter);
            if (move != Keys.None)
                Hold(20, move);
            Hold(20, Keys.Enter);
            Frames(1);
        }

        public void Dispose() => Game.Dispose();
    }
}
