/*
 * Describes one grid field by name, display description, width and owning grid, plus a flag
 * marking a completed drag move.
 */
namespace PelriDor
{
	internal class TzFieldInfoReadOnly
	{
		public string Name = string.Empty;
		public string Description = string.Empty;
		public int Width;
		public TzGridReadOnly Grid;
		public bool IsMoved;

		public TzFieldInfoReadOnly(string name, string description, int width, TzGridReadOnly grid)
		{
			Name = name;
			Description = description;
			Width = width;
			Grid = grid;
		}
	}
}
