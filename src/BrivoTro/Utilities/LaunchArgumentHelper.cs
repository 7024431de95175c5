/*
 * Parses the process's command-line arguments, without regard to case, into a static set of known
 * flags, and turns on combat cheats when the cheat flag appears. Other components, such as
 * RequireArgument, read the set afterwards.
 */
using System;
using System.Collections.Generic;
using RenreDor.Combat;
using UnityEngine;

namespace BrivoTro.Utilities
{
    public class LaunchArgumentHelper : MonoBehaviour
    {
        public enum CommandLineArgument
        {
            ConsoleEnabled,
            ForceEnableCheats
        }

        /// <summary>
        /// Null until an Awake has run. Each Awake replaces it with a fresh set, and repeats of the
        /// same argument collapse to one entry.
        /// </summary>
        public static HashSet<CommandLineArgument> currentArgs { get; private set; }

        private void Awake()
        {
            currentArgs = new HashSet<CommandLineArgument>();

            var cmdArguments = Environment.GetCommandLineArgs();
            foreach (string argument in cmdArguments)
            {
                // Numeric strings parse too, so "1" yields ForceEnableCheats. The executable path,
                // which comes first in the array, is tested like any other argument.
                if (Enum.TryParse(argument, true, out CommandLineArgument result))
                {
                    if(result == CommandLineArgument.ForceEnableCheats)
                    {
                        // Only ever set to true here; a run without the flag leaves allowCheats as
                        // it was.
                        CombatManager.allowCheats = true;
                    }

                    currentArgs.Add(result);
                }
            }
        }
    }
}
