using Com.Cyvotix.FlipTheBoard.Managers;
using Com.Cyvotix.FlipTheBoard.Model;
using Com.Cyvotix.FlipTheBoard.Moves;
using Com.Cyvotix.FlipTheBoard.Utilities;
using UnityEngine;

namespace Com.Cyvotix.FlipTheBoard.BoardView
{
    /// <summary>
    /// Builds one tile per cell of both sides under the board, one unit apart and centred on it.
    /// The camera looks at the board from +z, so screen right is world -x: the front reads its ids
    /// row by row, and the rear, turned half round behind it, reads its own once the board turns.
    /// </summary>
    public class BoardConstructor : MonoBehaviour
    {
        const float SideOffset = 0.1f;

        public void ConstructBoard(GameLevelModel level)
        {
            var board = GameManager.Instance.boardParent.transform;
            int size = level.BoardSize;
            float half = (size - 1) / 2f;
            for (int row = 0; row < size; row++)
            {
                for (int column = 0; column < size; column++)
                {
                    var position = new Vector3(half - column, half - row, SideOffset);
                    CreateTile(board, level.FrontElements[row, column], BoardSides.Front, row * size + column, position);
                    position.z = -SideOffset;
                    CreateTile(board, level.RearElements[row, column], BoardSides.Rear, row * size + size - 1 - column, position);
                }
            }
        }

        void CreateTile(Transform board, BoardElementModel model, BoardSides side, int id, Vector3 localPosition)
        {
            var tile = new GameObject(side + " " + id);
            tile.transform.parent = board;
            tile.transform.localPosition = localPosition;
            tile.transform.localRotation = side == BoardSides.Front ? Quaternion.identity : Quaternion.Euler(0, 180f, 0);
            tile.AddComponent<BoxCollider>().size = new Vector3(1f, 1f, SideOffset);
            tile.AddComponent<MeshRenderer>();
            var element = tile.AddComponent<BoardElementApplied>();
            element.id = id;
            element.side = side;
            element.elementType = model.Type;

            if (model.Type == ElementTypes.Obstacle)
            {
                tile.renderer.material = MaterialStorage.Instance.obstacleMaterial;
                return;
            }
            tile.tag = model.Type == ElementTypes.ColorfulBubble ? Tags.Hydrant
                : model.Type == ElementTypes.Connector ? Tags.Hole : Tags.FreeTile;
            var bubble = new GameObject("Bubble");
            bubble.transform.parent = tile.transform;
            bubble.transform.localPosition = Vector3.zero;
            bubble.AddComponent<MeshRenderer>();
            var color = element.IsHydrant() ? model.Color : BubbleColors.NoColor;
            GeneralUtils.UpdateTileMaterial(tile, color);
            GeneralUtils.UpdateElementMaterial(element, color);
        }
    }
}
