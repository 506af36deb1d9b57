/*
 * Board helpers over row-major cell ids on a square grid of boardSize columns: an adjacent cell is
 * one row up or down, or one column sideways without wrapping past a row edge. AdjustCamera moves
 * the main camera along z so the board plus a margin fills the horizontal view. The material
 * methods store a color on a BoardElementApplied and repaint its tile and child renderers from
 * MaterialStorage. The rest find a hole's counterpart on the other side and build MoveKeys.
 */
using Com.Cyvotix.Framework;
using UnityEngine;
using Com.Cyvotix.FlipTheBoard.Model;
using Com.Cyvotix.FlipTheBoard.Moves;

namespace Com.Cyvotix.FlipTheBoard.Utilities
{
    public static class GeneralUtils
    {
        public static bool AreElementsAdjacent(int currentElementId, int nextElementId, int boardSize)
        {
            if (currentElementId == nextElementId) return false;

            var adjacent = false;
            if (IsElementAbove(currentElementId, nextElementId, boardSize) ||
                IsElementBelow(currentElementId, nextElementId, boardSize) ||
                IsElementToTheLeftOrRight(currentElementId, nextElementId, boardSize))
                adjacent = true;

            return adjacent;
        }

        private static bool IsElementAbove(int currentId, int nextId, int boardSize)
        {
            var isAbove = false;
            // There is no bounds check: a top-row currentId gives a negative target that no real
            // id matches.
            if (nextId == currentId - boardSize) isAbove = true;

            return isAbove;
        }

        private static bool IsElementBelow(int currentId, int nextId, int boardSize)
        {
            var isBelow = false;
            if (nextId == currentId + boardSize) isBelow = true;

            return isBelow;
        }

        private static bool IsElementToTheLeftOrRight(int currentId, int nextId, int boardSize)
        {
            var result = true;

            // Example with boardSize 4: ids 3 and 4 differ by one, but 3 is the last column, so
            // 3→4 is rejected; 4→3 is rejected because 4 is the first column.
            if (Mathf.Abs(currentId - nextId) == 1)
            {
                if (currentId % boardSize == 0)
                {
                    if (nextId == currentId - 1)
                        result = false;
                }
                else if ((currentId + 1) % boardSize == 0)
                {
                    if (nextId == currentId + 1)
                        result = false;
                }
            }
            else
            {
                result = false;
            }


            return result;
        }

        public static void AdjustCamera(int boardSize)
        {
            var horFovRads = CameraUtils.GetHorizontalFovInRadians();
            // The distance d satisfies tan(fov/2) = (width/2)/d, so the widened board exactly
            // spans the horizontal view.
            var d = CalculteDistanceToCamera(boardSize, horFovRads);

            Camera.main.transform.position = new Vector3(0, 0, d);
        }

        private static float CalculteDistanceToCamera(int boardSize, float horFovRads)
        {
            const float boardMarginPercent = 0.1f; // percent of screen

            // Example: boardSize 8 gives width 8.8; with a 90 degree horizontal view, tan 45° is
            // 1, so d is 4.4.
            var fictiveBoardWidth = boardSize * (1 + boardMarginPercent);
            return fictiveBoardWidth / (2f * Mathf.Tan(horFovRads / 2));
        }

        public static void ResetElementStateAndColor(BoardElementApplied boardElement)
        {
            // The tile is repainted before the child count check, so a tile with other than one
            // child is already reset when the exception is thrown.
            boardElement.color = BubbleColors.NoColor;
            var go = boardElement.gameObject;
            UpdateTileMaterial(go, BubbleColors.NoColor);

            var matStorage = MaterialStorage.Instance;
            var noBubbleMat = matStorage.GetElementMaterial(BubbleColors.NoColor);
            if (go.transform.childCount == 1)
            {
                var child = go.transform.GetChild(0);
                child.renderer.material = noBubbleMat;
            }
            else
            {
                throw new System.InvalidOperationException("Tile must have exactly one child.");
            }
        }

        public static void UpdateElementMaterial(BoardElementApplied boardElement, BubbleColors color)
        {
            // Update color inside object
            boardElement.color = color;

            var matStorage = MaterialStorage.Instance;
            // Unlike the reset method, this accepts any number of children, including none, and
            // recolors each one.
            for (int i = 0; i < boardElement.gameObject.transform.childCount; i++)
            {
                var child = boardElement.gameObject.transform.GetChild(i);
                var targetMaterial = matStorage.GetElementMaterial(color);
                child.renderer.material = targetMaterial;
            }
        }

        public static void UpdateTileMaterial(GameObject tile, BubbleColors color)
        {
            // The tile needs a BoardElementApplied; hole and solid tiles use separate material
            // sets for one color.
            bool isHole = tile.GetComponent<BoardElementApplied>().IsHole();
            var materialStorage = MaterialStorage.Instance;
            tile.renderer.material = isHole
                ? materialStorage.GetHoleTileMaterial(color)
                : materialStorage.GetSolidTileMaterial(color);
        }

        public static BoardElementApplied FindOppositeSideHole(BoardElementApplied connectorElement)
        {
            if (!connectorElement.IsHole()) throw new System.InvalidOperationException("Element must be connector");
            var holesArray = FindUtils.FindAllHoles();
            BoardElementApplied temp = null;
            foreach (var hole in holesArray)
            {
                temp = hole.GetComponent<BoardElementApplied>();
                // The counterpart has the same id on the other side; the first such hole found is
                // returned.
                if (connectorElement.id == temp.id && connectorElement.side != temp.side)
                {
                    return temp;
                }
            }

            if (temp == null) throw new System.NullReferenceException("Opposide side connector not found.");

            return temp;
        }


        public static MoveKey CreateMoveKeyFromHydrant(BoardElementApplied element)
        {
            if (element.IsHydrant())
            {
                return new MoveKey(element.id, element.color, element.side);
            }
            throw new System.InvalidOperationException("Element must be hydrant");
        }

        public static MoveKey CreateMoveKeyFromMoveSequence(MoveSequence move)
        {
            // The key uses the sequence's first element, with the same id, color and side fields
            // as the hydrant key.
            if (move.IsEmpty())
                throw new System.InvalidOperationException("CreateMoveKeyFromMoveSequence() : move must not be empty");

            var initialElement = move.GetFirstAppliedElement();
            return new MoveKey(initialElement.id, initialElement.color, initialElement.side);
        }
    }
}
