/*
 * Mutable context handed between lexer state-machine steps: a return flag, the next state, the
 * owning lexer and a state stack value.
 */
using System;

namespace LitJson
{
    internal class FsmContext
    {
        public Boolean Return;
        public int NextState;
        public Lexer L;
        public int StateStack;
    }
}
