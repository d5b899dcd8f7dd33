// Stand-in for the maker's particle emitter (KJEmitter): no renderer, it keeps its settings and times its bursts.
using UnityEngine;

/// <summary>
/// Every Set... keeps its values in the fields below. Deploy and Explode take the particles' sprite
/// id from the graphic type (spriteId). A burst hands the emitter back to its pool
/// (inactive) once its particles' lifetime has passed; Terminate() does it at once.
/// </summary>
public class KJEmitter : MonoBehaviour
{
	public Color colorStart, colorEnd;
	public float decay, decayVariance, decayExtra;
	public bool changeSizeA, changeSizeB;
	public KJParticleGraphic.Type graphic;
	public int explosionCount;
	public float explosionDuration, explosionA, explosionB;
	public float power, powerVariance, powerExtra;
	public float decceleration;
	public float radius;
	public float scale;
	public float emissionRate;
	public bool isContained;
	public float direction, directionSpread, directionExtra;
	public int connectedSegments;
	public bool spawnInDirection;
	public float effectDelay;
	public float orbitSpeed, orbitRadius;
	public float spawnBoxWidth, spawnBoxHeight;
	public Vector3 offset;
	public bool randomRotation;
	public float motionConverge;

	public bool isRunning;
	public int spriteId;
	public Vector3 burstDirection;

	GameObject objectLink;
	bool isBursting;
	float burstTime, burstLifetime;

	public void CopyFromModel(KJEmitter model)
	{
		colorStart = model.colorStart;
		colorEnd = model.colorEnd;
		decay = model.decay;
		decayVariance = model.decayVariance;
		decayExtra = model.decayExtra;
		changeSizeA = model.changeSizeA;
		changeSizeB = model.changeSizeB;
		graphic = model.graphic;
		explosionCount = model.explosionCount;
		explosionDuration = model.explosionDuration;
		explosionA = model.explosionA;
		explosionB = model.explosionB;
		power = model.power;
		powerVariance = model.powerVariance;
		powerExtra = model.powerExtra;
		decceleration = model.decceleration;
		radius = model.radius;
		scale = model.scale;
		emissionRate = model.emissionRate;
		isContained = model.isContained;
		direction = model.direction;
		directionSpread = model.directionSpread;
		directionExtra = model.directionExtra;
		connectedSegments = model.connectedSegments;
		spawnInDirection = model.spawnInDirection;
		effectDelay = model.effectDelay;
		orbitSpeed = model.orbitSpeed;
		orbitRadius = model.orbitRadius;
		spawnBoxWidth = model.spawnBoxWidth;
		spawnBoxHeight = model.spawnBoxHeight;
		offset = model.offset;
		randomRotation = model.randomRotation;
		motionConverge = model.motionConverge;
	}

	public void SetObjectLink(GameObject target)
	{
		objectLink = target;
	}

	// Continuous emission, until Terminate().
	public void Deploy()
	{
		isRunning = true;
		isBursting = false;
		spriteId = KJParticleGraphic.GetSpriteIdFor(graphic);
	}

	public void Terminate()
	{
		isRunning = false;
		objectLink = null;
		gameObject.SetActive(false);
	}

	public void Explode(Vector3 direction, Vector3 position)
	{
		isRunning = true;
		isBursting = true;
		spriteId = KJParticleGraphic.GetSpriteIdFor(graphic);
		burstDirection = direction;
		transform.position = position;
		burstTime = 0;
		burstLifetime = decay + decayVariance + effectDelay + explosionDuration;
	}

	void Update()
	{
		if (objectLink != null)
			transform.position = objectLink.transform.position;
		if (isRunning && isBursting)
		{
			burstTime += Time.deltaTime;
			if (burstTime >= burstLifetime)
			{
				isRunning = false;
				gameObject.SetActive(false);
			}
		}
	}

	public void SetColor(Color start, Color end)
	{
		colorStart = start;
		colorEnd = end;
	}

	public void SetDecay(float decay, float variance, float extra = 0)
	{
		this.decay = decay;
		decayVariance = variance;
		decayExtra = extra;
	}

	public void SetChangeSize(bool a, bool b)
	{
		changeSizeA = a;
		changeSizeB = b;
	}

	public void SetGraphic(KJParticleGraphic.Type graphic)
	{
		this.graphic = graphic;
	}

	public void SetExplosion(int count, float duration = 0, float a = 0, float b = 0)
	{
		explosionCount = count;
		explosionDuration = duration;
		explosionA = a;
		explosionB = b;
	}

	public void SetPower(float power, float variance, float extra)
	{
		this.power = power;
		powerVariance = variance;
		powerExtra = extra;
	}

	public void SetDecceleration(float factor)
	{
		decceleration = factor;
	}

	public void SetRadius(float radius)
	{
		this.radius = radius;
	}

	public void SetScale(float scale)
	{
		this.scale = scale;
	}

	public void SetEmissionRate(float rate)
	{
		emissionRate = rate;
	}

	public void SetIsContained(bool contained)
	{
		isContained = contained;
	}

	public void SetDirection(float direction, float spread, float extra)
	{
		this.direction = direction;
		directionSpread = spread;
		directionExtra = extra;
	}

	public void SetConnectedMode(int segments)
	{
		connectedSegments = segments;
	}

	public void SetSpawnInDirection(bool value)
	{
		spawnInDirection = value;
	}

	public void SetEffectDelay(float delay)
	{
		effectDelay = delay;
	}

	public void SetOrbit(float speed, float radius)
	{
		orbitSpeed = speed;
		orbitRadius = radius;
	}

	public void SetSpawnBox(float width, float height)
	{
		spawnBoxWidth = width;
		spawnBoxHeight = height;
	}

	public void SetOffset(Vector3 offset)
	{
		this.offset = offset;
	}

	public void SetRandomRotation()
	{
		randomRotation = true;
	}

	public void SetMotionConverge(float strength)
	{
		motionConverge = strength;
	}
}
