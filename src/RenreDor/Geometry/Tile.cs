/*
 * Tile behaves like a value: two tiles are equal exactly when their TileTypes match, and the hash
 * code is taken from the type. This keeps equality consistent in dictionaries and sets.
 * TileTypeToDefinedTerm maps the non-standard types to glossary terms.
 */
using RenreDor.Interface;

using System.Collections.Generic;

namespace RenreDor.Geometry
{
    public class Tile
    {
        public enum TileTypes
        {
            Empty = 0,
            Default = 1,
            Shield = 2,
            Damage = 3,
            None = 2000
        }

        /// <summary>
        /// Shield and Damage are the only types that TileTypeToDefinedTerm maps to a DefinedTerm.
        /// Every other type maps to null.
        /// </summary>
        public static readonly List<TileTypes> NonStandardTileTypes = new List<TileTypes>{TileTypes.Shield, TileTypes.Damage};

        public TileTypes Type;

        public Tile(TileTypes type)
        {
            Type = type;
        }
        
        public static DefinedTerm TileTypeToDefinedTerm(TileTypes type)
        {
            switch (type)
            {
                case TileTypes.Shield:
                    return new DefinedTerm(DefinedTerm.Term.Shield);
                case TileTypes.Damage:
                    return new DefinedTerm(DefinedTerm.Term.DamageTile);
                default:
                    return null;     
            }
        }



        public override bool Equals(object obj)
        {
            var other = obj as Tile;
            return other != null && Equals(other);
        }

        public bool Equals(Tile other)
        {
            // A null other is never equal.
            return !ReferenceEquals(other, null) && Type == other.Type;
        }

        public override int GetHashCode()
        {
            return Type.GetHashCode();
        }

        public Tile Copy()
        {
            return new Tile(Type);
        }
        
        public static bool operator ==(Tile lhs, Tile rhs){
            // The call goes through the left operand's Equals, so the left operand must not be
            // null. A null right operand gives false.
            return lhs.Equals(rhs);
        }
        
        public static bool operator !=(Tile lhs, Tile rhs){
            return !(lhs == rhs);
        }
    }
}
