/*
 * Controls as the game reads them: Update receives a HadoukInput InputState, and the members
 * expose directions, rotations and fast drop.
 */
using HadoukInput;

namespace OppositesLib
{
    public interface IOppositesInput
    {
        bool CheckDirectionHeld(EDirection myDirection);
        bool CheckDirectionPressed(EDirection myDirection);

        bool Clockwise { get; }
        bool CounterClockwise { get; }
        bool FastDrop { get; }

        void Update(InputState inputState);
    }
}
