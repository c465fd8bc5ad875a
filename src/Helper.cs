using System;

/// <summary>
/// Shared helpers for the game's random rolls and weight rounding.
/// </summary>
public static class Helper
{
	/// <summary>
	/// Index picked at random by weight, the same pick the food spawner makes.
	/// </summary>
	public static int GetPercentage(float[] weights)
	{
		return new EnemySpawnPercentage (null).Percentage (weights);
	}

	public static float Round(float value, int digits)
	{
		return (float)Math.Round (value, digits);
	}
}
