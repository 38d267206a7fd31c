using System;
using System.Collections.Generic;

/// <summary>
/// Keeps, for each traffic type, the spawnables that occupy each of the six battlefield columns.
/// A spawnable spanning several columns is listed in each of them.
/// </summary>
public class BattlefieldOccupation
{
	public enum eTraficType
	{
		Ground,
		Aerial
	}

	private const int COLUMN_QUANTITY = Constantes.BATTLEFIELD_COLLUMN_AMMOUNT;

	private Dictionary<eTraficType, List<List<Spawnable>>> mOccupation;

	public BattlefieldOccupation()
	{
		mOccupation = new Dictionary<eTraficType, List<List<Spawnable>>>();
		foreach (eTraficType traficType in Enum.GetValues(typeof(eTraficType)))
		{
			List<List<Spawnable>> columns = new List<List<Spawnable>>();
			for (int i = 0; i < COLUMN_QUANTITY; i++)
			{
				columns.Add(new List<Spawnable>());
			}
			mOccupation[traficType] = columns;
		}
	}

	/// <summary>
	/// Flying enemies take the aerial columns; everything else drives on the ground.
	/// </summary>
	public static eTraficType GetTraficType(Type spawnableType)
	{
		return typeof(FlyingEnemy).IsAssignableFrom(spawnableType) ? eTraficType.Aerial : eTraficType.Ground;
	}

	public static eTraficType GetTraficType(Spawnable spawnable)
	{
		return GetTraficType(spawnable.GetType());
	}

	/// <summary>
	/// The live list of the column, not a copy.
	/// </summary>
	public List<Spawnable> GetColumnOccupation(int column, eTraficType traficType)
	{
		return mOccupation[traficType][column];
	}

	/// <summary>
	/// Adds the spawnable to each given column of its own traffic type.
	/// </summary>
	public void OccupyColumn(IEnumerable<int> columns, Spawnable spawnable)
	{
		List<List<Spawnable>> occupation = mOccupation[GetTraficType(spawnable)];
		foreach (int column in columns)
		{
			occupation[column].Add(spawnable);
		}
	}

	public void FreeColumn(IEnumerable<int> columns, Spawnable spawnable)
	{
		List<List<Spawnable>> occupation = mOccupation[GetTraficType(spawnable)];
		foreach (int column in columns)
		{
			occupation[column].Remove(spawnable);
		}
	}

	/// <summary>
	/// One list per column, indexed by column; the lists are the live ones.
	/// </summary>
	public List<List<Spawnable>> GetBattlefieldOccupation(eTraficType traficType)
	{
		return mOccupation[traficType];
	}
}
