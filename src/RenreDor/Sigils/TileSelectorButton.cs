/*
 * Drives one toggleable tile button in a tile selector. Toggling it reports its position and
 * toggle state to the SigilTileSelector, then swaps the frame sprite between the selected type and
 * the default type.
 */
using RenreDor.Geometry;
using UnityEngine;
using UnityEngine.UI;

namespace RenreDor.Sigils
{
    public class TileSelectorButton : MonoBehaviour {
        [SerializeField] private GenericButtonManager triangleButton;
        [SerializeField] private Image buttonFrameImage;

        [SerializeField] Sprite emptyTile;
        [SerializeField] Sprite shieldRune;
        [SerializeField] Sprite attackRune;

        private Tile.TileTypes defaultType;
        private Tile.TileTypes selectedType;

        public void Initialize(Position pos, SigilTileSelector sigilTileSelector, Tile.TileTypes tileType = Tile.TileTypes.Empty, Tile.TileTypes selectedTileType = Tile.TileTypes.Empty) {
            // Old listeners are removed first so that repeated Initialize calls do not stack
            // callbacks and notify the selector more than once per toggle.
            triangleButton.Selected.RemoveAllListeners();
            triangleButton.InitializeToggleButton(false);
            triangleButton.Selected.AddListener(() => { sigilTileSelector.OnTileSelectedChanged(pos, triangleButton.isToggledOn); });
            triangleButton.Selected.AddListener(() => { UpdateTileType(); });


            // The frame starts with the default type's sprite; UpdateTileType later switches
            // between defaultType and selectedType.
            this.SetTileType(tileType);
            defaultType = tileType;
            selectedType = selectedTileType;
        }

        public void UpdateTileType() {
            if (triangleButton.isToggledOn) {
                this.SetTileType(selectedType);
            } else {
                this.SetTileType(defaultType);
            }
        }

        /// <summary>
        /// Empty and Default share the empty sprite, and any other type leaves the current sprite
        /// unchanged.
        /// </summary>
        public void SetTileType(Tile.TileTypes tileType) {
            switch (tileType) {
                case Tile.TileTypes.Empty:
                case Tile.TileTypes.Default: buttonFrameImage.sprite = emptyTile; break;
                case Tile.TileTypes.Shield: buttonFrameImage.sprite = shieldRune; break;
                case Tile.TileTypes.Damage: buttonFrameImage.sprite = attackRune; break;
                default: break;
            }
        }

        public void SetEnabled(bool enabled) {
            // The flag is inverted because the button takes a disabled state, not an enabled one.
            triangleButton.SetButtonDisabled(!enabled);
        }
    }
}
