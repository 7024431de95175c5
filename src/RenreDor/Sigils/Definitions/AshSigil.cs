/*
 * Builds an ash sigil shaped like another sigil. A copy of this asset takes that sigil's current
 * shape, with its tiles rewritten through ReplaceAllTilesWith, as both its default and its current
 * shape.
 */
using RenreDor.Geometry;
using UnityEngine;

namespace RenreDor.Sigils.Definitions
{
    [CreateAssetMenu(fileName = "AshSigil", menuName = "Sigils/Negative/Ash", order = 10)]
    public class AshSigil : SigilDefinition
    {
        public AshSigil CreateFromSigil(SigilDefinition sigil)
        {
            AshSigil ashSigil = (AshSigil)Copy(true, false);
            Shape shape = sigil.currentShape.shape.Copy();
            shape.ReplaceAllTilesWith(new Tile(Tile.TileTypes.Default), Tile.TileTypes.Empty);
            // Each field gets its own Copy() call rather than sharing one shape object.
            ashSigil._defaultShape.shape = shape.Copy();
            ashSigil.currentShape.shape = shape.Copy();
            return ashSigil;
        }
    }
}
