/*
 * Holds fourteen public sound effects loaded by name through the content pipeline, and plays
 * whichever one a caller passes in. InitSounds must run before any sound is played, since each
 * field starts null and PlaySound calls Play on its argument directly. Plain and _deep twins are
 * separate fields, so choosing between them is left to the caller of PlaySound.
 */
#region

using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;

#endregion

namespace OppositesLib
{
    /// <summary>
    /// The game's sound effects. Each has a deep variant for the BrickCheck player, except the
    /// tetris and game-over sounds.
    /// </summary>
    public class GameSoundManager
    {
        public SoundEffect rotate;
        public SoundEffect rotate_deep;
        public SoundEffect sideways;
        public SoundEffect sideways_deep;
        public SoundEffect combo;
        public SoundEffect combo_deep;
        public SoundEffect line_clear;
        public SoundEffect line_clear_deep;
        public SoundEffect hard_drop;
        public SoundEffect hard_drop_deep;
        public SoundEffect place;
        public SoundEffect place_deep;
        public SoundEffect tetris;
        public SoundEffect gameover;

        /// <summary>
        /// Every sound is loaded from SoundFx/ under its field's name.
        /// </summary>
        public void InitSounds(ContentManager content)
        {
            // Each asset name matches its field, e.g. "rotate" loads SoundFx/rotate; a missing
            // asset makes the content manager throw, which stops the loading of the rest.
            rotate = Load(content, "rotate");
            rotate_deep = Load(content, "rotate_deep");
            sideways = Load(content, "sideways");
            sideways_deep = Load(content, "sideways_deep");
            combo = Load(content, "combo");
            combo_deep = Load(content, "combo_deep");
            line_clear = Load(content, "line_clear");
            line_clear_deep = Load(content, "line_clear_deep");
            hard_drop = Load(content, "hard_drop");
            hard_drop_deep = Load(content, "hard_drop_deep");
            place = Load(content, "place");
            place_deep = Load(content, "place_deep");
            tetris = Load(content, "tetris");
            gameover = Load(content, "gameover");
        }

        public void PlaySound(SoundEffect sound)
        {
            // Play starts a fire-and-forget instance, so repeated calls overlap rather than
            // restarting one sound.
            sound.Play();
        }

        private static SoundEffect Load(ContentManager content, string name)
        {
            // The SoundFx/ prefix is added only here, so every sound is looked up in that one
            // folder.
            return content.Load<SoundEffect>("SoundFx/" + name);
        }
    }
}
