/*
 * One cell of a level as read from its file: id, type and colour.
 */
namespace Com.Cyvotix.FlipTheBoard.Model
{
    public class BoardElementModel
    {
        public int Id { get; set; }
        public ElementTypes Type { get; set; }
        public BubbleColors Color { get; set; }
    }
}
