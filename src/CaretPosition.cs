/*
 * Immutable caret location given as a zero-based line index and a character offset within that
 * line.
 */
namespace Uno.UI
{
    public struct CaretPosition
    {
        public readonly int Line;
        public readonly int Char;

        public CaretPosition(int line, int ch)
        {
            Line = line;
            Char = ch;
        }
    }
}
