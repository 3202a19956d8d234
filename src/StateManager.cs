/*
 * Holds the current screen state as an int, starting at the menu, with methods returning the
 * private state codes so callers can compare or assign state.
 */
namespace TALBEFEN
{
    partial class StateManager
    {
        /// <summary>
        /// Codes run 0 to 4: menu, select, game, story, end; StateManager.LevelDone.cs adds 5, level done.
        /// </summary>
        const int STATE_MENU = 0;
        const int STATE_SELECT = 1;
        const int STATE_GAME = 2;
        const int STATE_STORY = 3;
        const int STATE_END = 4;
        
        public int state;

        public StateManager()
        {
            state = STATE_MENU;
        }

        public int StateMenu()
        {
            return STATE_MENU;
        }

        public int StateSelect()
        {
            return STATE_SELECT;
        }

        public int StateGame()
        {
            return STATE_GAME;
        }

        public int StateStory()
        {
            return STATE_STORY;
        }

        public int StateEnd()
        {
            return STATE_END;
        }
    }
}
