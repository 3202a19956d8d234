/*
 * Adds a level-done state code, 5, after the five base codes.
 */
namespace TALBEFEN
{
    partial class StateManager
    {
        const int STATE_LEVELDONE = 5;

        public int StateLevelDone()
        {
            return StateManager.STATE_LEVELDONE;
        }
    }
}
