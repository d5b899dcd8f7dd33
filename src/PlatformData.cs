/*
 * Describes one platform's setup: its speed, spawn positions, side flag and the turrets placed on
 * it. AddTurret appends turret entries in call order, while turretType picks a fixed list of local
 * turret offsets. TurretPositionAt maps a turret index to its offset in that list.
 */
using UnityEngine;
using System.Collections.Generic;

public class PlatformData
{
    public enum TurretType {
        standard, standard2, standard3, crossBeamR
    }

    public Vector2 speed;
    public Vector3 position;
    public Vector3 posLeft = new Vector3(-170,500,0);
    public Vector3 posRight = new Vector3(170,500,0);
    public bool isRight;

    public float speedY = -40;
    public TurretType turretType;

    public List<PlatformTurretData> platformTurretDatas = new List<PlatformTurretData>();

    public PlatformData()
    {
    }

    /// <summary>
    /// The speedY parameter shadows the platform's own speedY field, so the value stored on the
    /// turret is the argument (default 30), not the platform's -40. The index is stored as given
    /// and is not checked against the offset list here.
    /// </summary>
    public void AddTurret(Weapon weapon, int index, float shootTime, float stopTime,
                          float delay, float direction = 0, 
                          PlatformTurretData.MoveMent moveMent = PlatformTurretData.MoveMent.Still,
                          float speedY = 30)
    {
        PlatformTurretData platformTurretData = new PlatformTurretData();
        platformTurretData.index = index;
        platformTurretData.direction = direction;
        platformTurretData.weapon       = weapon;
        platformTurretData.shootTime = shootTime;
        platformTurretData.delay        = delay;
        platformTurretData.stopTime     = stopTime;
        platformTurretData.moveMent     = moveMent;
        platformTurretData.speedY       = speedY;

        platformTurretDatas.Add(platformTurretData);
    }

    /// <summary>
    /// Builds a new list on every read, so repeated lookups allocate each time.
    /// </summary>
    public List<Vector2> TurretPositionVector {
        get {
            return TurretPosition(turretType);
        }
    }

    /// <summary>
    /// An index past the end gives Vector2.zero instead of throwing; for example, standard3 has
    /// four offsets, so index 4 returns (0, 0).
    /// </summary>
    public Vector2 TurretPositionAt(int index) {
        List<Vector2> tp = TurretPositionVector;
        if (index < tp.Count) {
            return tp[index];
        }
        return Vector2.zero;
    }

    /// <summary>
    /// Every offset has x = 0, so turrets differ only vertically. crossBeamR's order is not sorted
    /// by y, and any unlisted type yields an empty list.
    /// </summary>
    public List<Vector2> TurretPosition(TurretType turretType) {
        switch (turretType) {
            case TurretType.standard:
            return new List<Vector2>() {new Vector2(0, 150), new Vector2(0, 50), new Vector2(0, 0), 
                                                new Vector2(0, -50), new Vector2(0, -150)};
            case TurretType.standard2:
            return new List<Vector2>() {new Vector2(0, 150), new Vector2(0, 120), new Vector2(0, 90),
                                        new Vector2(0, 60), new Vector2(0, 30),
                                        new Vector2(0, 0), 
                                        new Vector2(0, -30), new Vector2(0, -60), new Vector2(0, -90),
                                        new Vector2(0, -120), new Vector2(0,-150)};
            case TurretType.standard3:
            return new List<Vector2>() {new Vector2(0, 150), new Vector2(0, 100), new Vector2(0, 0), 
                                                  new Vector2(0, -100)};
            case TurretType.crossBeamR:
            return new List<Vector2>() {new Vector2(0, 150), new Vector2(0, -150), 
                                        new Vector2(0, -13)};
            default:
            return new List<Vector2>();
        }
    }
}
