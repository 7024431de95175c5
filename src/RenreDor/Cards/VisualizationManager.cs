/*
 * Abstract component that plays a VisualCommand as a coroutine, with ExpectedCommands holding the
 * command types a subclass registers.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

namespace RenreDor.Cards
{
    public abstract class VisualizationManager : MonoBehaviour
    {
        public HashSet<Type> ExpectedCommands = new HashSet<Type>();

        public abstract IEnumerator ProcessVisualCommand(VisualCommand command);
    }
}
