/*
 * Holds five version strings as public fields, with no logic of its own.
 */
using System;

namespace TV_Program
{
    public struct Version
    {
        public string Ver_bell;
        public string Ver_Preview;
        public string Ver_Reminders;
        public string Ver_Short_TV;
        public string Ver_SkinLibrary;
    }
}
