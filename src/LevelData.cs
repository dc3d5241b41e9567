/*
 * Stores one level's settings as an asset: unit side, mission type, level positions, enemy counts
 * and data, start delay and time limit.
 */
using System;
using UnityEngine;

public class LevelData : ScriptableObject {
	public UnitType unitType;
	public MissionType missionType;
	[Range (0, 7)]
	public int SADLevelPosition;
	[Range (0, 6)]
	public int PABLevelPosition;
	public int PABStartEnemyCount;
	public int PABEscapeCount;

	[Range(1, 10)]
	public float startDelay;
	public float levelTime;

	public int [] enemyCount;
	public EnemyDO []enemyData;

	public enum UnitType{Cops, Gangsters};
	public enum MissionType{StandAndDeliver, PointAtoB};
}
