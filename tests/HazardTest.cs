/*
 * Gives hazard tests a sector to run in, either started by the player loop or placed by hand with
 * only the player's ship, plus pooled objects, deployed enemies, position checks and private state
 * read by reflection. The flags reset here are reset both before and after each test.
 */
using System;
using System.Collections.Generic;
using System.Reflection;
using UnityEngine;
using Xunit;

// Also resets Unit.canExplode, WaveController.type and GameController.AllyUnit.
public abstract class HazardTest : GameTest, IDisposable
{
	protected static PlayerUnit Player => GameController.PlayerUnit;

	protected HazardTest()
	{
		Reset();
	}

	/// <summary>
	/// Because the class lists IDisposable again, the interface call after each test reaches this
	/// method, which resets the flags and then runs the base cleanup.
	/// </summary>
	public new void Dispose()
	{
		Reset();
		base.Dispose();
	}

	static void Reset()
	{
		Unit.canExplode = true;
		WaveController.type = WaveController.Type.Balanced;
		GameController.AllyUnit = null;
	}

	// A sector started by the player loop: the player's ship at (0, -200) and the waves.
	protected static void StartSector()
	{
		new GameObject("Game").AddComponent<GameController>();
		RunFor(FrameTime);
	}

	// The player's ship at (playerX, -200), no waves: the controller is never started.
	protected static void PlaceSector(float playerX = 0)
	{
		GameObject game = new GameObject("Game");
		// While inactive, RunFrame neither starts nor updates the controller, so no waves begin;
		// its singleton and ship are set by hand instead.
		game.SetActive(false);
		GameController.Singleton = game.AddComponent<GameController>();
		ProfileController.CalibrateStats();
		GameController.PlayerUnit = new GameObject("PlayerShip").AddComponent<PlayerUnit>();
		Player.DeployAsPlayer(new Vector2(playerX, -200), ProfileController.Singleton.finalStats);
		GameController.Singleton.playerShip = Player.gameObject;
	}

	protected static T Get<T>()
	{
		return KJActivePool.GetNewOf<T>(typeof(T).Name);
	}

	protected static EnemyUnit Enemy(float x, float y)
	{
		EnemyUnit enemy = Get<EnemyUnit>();
		enemy.DeployAsNormal(new Vector2(x, y), EnemyPattern.Standard, false, false, false);
		enemy.SetTargetDirection(Mathf.PI, true);
		return enemy;
	}

	protected static void AssertAt(float x, float y, Component target)
	{
		Assert.Equal(x, target.transform.position.x, 0.01);
		Assert.Equal(y, target.transform.position.y, 0.01);
	}

	protected static T Field<T>(object target, string name)
	{
		for (Type type = target.GetType(); ; type = type.BaseType)
		{
			// Searches each base type in turn; a name that no class in the chain declares leaves
			// type null and throws a NullReferenceException.
			FieldInfo field = type.GetField(name, BindingFlags.Instance | BindingFlags.NonPublic);
			if (field != null)
			{
				return (T)field.GetValue(target);
			}
		}
	}

	protected static float Life(Unit unit) => Field<Stats>(unit, "stats").lifePoints;

	protected static List<T> Active<T>(string pool)
	{
		// Reads KJActivePool's private pools and keeps only active objects, in pool order;
		// destroyed ones compare equal to null, and an unknown pool gives an empty list.
		var pools = (Dictionary<string, List<GameObject>>)typeof(KJActivePool).GetField("pools", BindingFlags.NonPublic | BindingFlags.Static).GetValue(null);
		return pools.TryGetValue(pool, out List<GameObject> list) ? list.FindAll(o => o != null && o.activeSelf).ConvertAll(o => o.GetComponent<T>()) : new List<T>();
	}
}
