using System;

namespace RenreDor.Combat
{
    /// <summary>
    /// Marks a method as a debug console command; the console finds the commands by this attribute.
    /// </summary>
    [AttributeUsage(AttributeTargets.Method, AllowMultiple = false)]
    public class ConsoleCommandAttribute : Attribute
    {
        public string Description { get; }
        public string Alias { get; }

        public ConsoleCommandAttribute(string description = null, string alias = null)
        {
            this.Description = description;
            this.Alias = alias;
        }
    }
}
