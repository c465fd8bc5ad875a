/*
 * Picks which unlocked food to spawn. GetArrayPercentage returns a weight table sized to the
 * number of unlocked foods, and Percentage draws a weighted random index into it.
 */
using UnityEngine;

public class EnemySpawnPercentage {

	public EnemySpawn _enemySpawn;
	public EnemySpawnPercentage(EnemySpawn _enemy_spawn) {
		_enemySpawn = _enemy_spawn;
	}
		
	public  int GetEnemyType(int _food_count = 1) {
		return Percentage (GetArrayPercentage (_food_count));
	}

	public int Percentage(float[] probs)
	{
		float total = 0;

		foreach (float elem in probs)
		{
			total += elem;
		}

		// Example with {60, 40}: a draw of 70 is not below 60, so it drops to 10, which is below
		// 40, and index 1 is returned. The final return covers a draw equal to the total.
		float randomPoint = UnityEngine.Random.value * total;

		for (int i = 0; i < probs.Length; i++)
		{
			if (randomPoint < probs[i])
			{
				return i;
			}
			else
			{
				randomPoint -= probs[i];
			}
		}
		return probs.Length - 1;
	}

	public float[] GetArrayPercentage(int _foodCount = 1) {
		// Counts outside 1 to 12 return this 100-entry array of zeros.
		float[] _per = new float[100];
		switch (_foodCount) {
		case 1:
			_per = new float[]{100};
			break;
		case 2:
			_per = new float[]{60, 40};
			break;
		case 3:
			_per = new float[]{50, 30, 20};
			break;
		case 4:
			_per = new float[]{30, 20, 20, 20};
			break;
		case 5:
			_per = new float[]{30, 20, 20, 15, 15};
			break;
		case 6:
			_per = new float[]{20, 20, 15, 15, 15, 15};
			break;
		case 7:
			_per = new float[]{15, 15, 15, 15, 15, 15, 10};
			break;
		case 8:
			_per = new float[]{20, 15, 15, 10, 10, 10, 10, 10};
			break;
		case 9:
			_per = new float[]{15, 15, 15, 10, 10, 10, 10, 10, 5};
			break;
		case 10:
			_per = new float[]{20, 10, 10, 10, 10, 10, 10, 10, 10, 5};
			break;
		case 11:
			_per = new float[]{20, 15, 15, 15, 5, 5, 5, 5, 5, 5, 5};
			break;
		case 12:
			_per = new float[]{20, 15, 15, 13, 5, 5, 5, 5, 5, 5, 5, 3};
			break;
		}
		return _per;
	}
}
