/*
 * Holds the setting that FEServerConfig writes to and reads from config.xml.
 */
using System;

namespace Reminders
{
    public struct Options
    {
        public String Звук_напоминания;
    }
}
