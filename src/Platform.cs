using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Pooled platform scrolling down the screen, carrying one turret object in each of its turret
/// data's slots.
/// </summary>
public class Platform : KJBehavior
{
	public List<GameObject> turrets = new List<GameObject>();
	private PlatformData data;
	private Vector3 position;

	public void Deploy(PlatformData data)
	{
		this.data = data;
		position = data.isRight ? data.posRight : data.posLeft;
		turrets.Clear();
		for (int i = 0; i < data.platformTurretDatas.Count; i++)
		{
			turrets.Add(new GameObject("PlatformTurret"));
		}
		Place();
		AddTimer(Run);
	}

	private void Run()
	{
		position.y += data.speedY * DeltaTime;
		Place();
		// Slots reach 150 below the centre, so it is off the screen below -500.
		if (position.y < -500)
		{
			Deactivate();
		}
	}

	private void Place()
	{
		transform.position = position;
		for (int i = 0; i < turrets.Count; i++)
		{
			Vector2 slot = data.TurretPositionAt(data.platformTurretDatas[i].index);
			turrets[i].transform.position = position + new Vector3(slot.x, slot.y, 0);
		}
	}

	protected override void OnDeactivate()
	{
		foreach (GameObject turret in turrets)
		{
			turret.SetActive(false);
		}
		base.OnDeactivate();
	}
}
