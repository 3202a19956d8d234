namespace TALBEFEN
{
    /// <summary>
    /// Holds the current screen as an int. Callers compare the state with the State methods'
    /// values.
    /// </summary>
    class StateManager
    {
        const int STATE_MENU = 0;
        const int STATE_GAME = 1;
        /// <summary>
        /// Not used by any state change in the game loop.
        /// </summary>
        const int STATE_LEVELDONE = 2;
        const int STATE_SELECT = 3;
        const int STATE_END = 4;
        const int STATE_STORY = 5;
         

        public int state;
        

        public StateManager()
        {
            this.state = StateManager.STATE_MENU;
        }

        

        //Used to compare states.
        public int StateMenu()
        {
            return StateManager.STATE_MENU;
        }

        public int StateSelect()
        {
            return StateManager.STATE_SELECT;
        }

        public int StateStory()
        {
            return StateManager.STATE_STORY;
        }

        public int StateGame()
        {
            return StateManager.STATE_GAME;
        }

        public int StateLevelDone()
        {
            return StateManager.STATE_LEVELDONE;
        }

        public int StateEnd()
        {
            return StateManager.STATE_END;
        }
    }
}
