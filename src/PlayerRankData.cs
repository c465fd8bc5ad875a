/*
 * A plain pair of level and rank, with a public parameterless constructor.
 */
using Newtonsoft.Json;

public class PlayerRankData
{
	public PlayerRankData(){}

	public int Level{ get; set; }
	public int Rank{ get; set; }
}
