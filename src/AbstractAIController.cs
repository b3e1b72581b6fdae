/*
 * Base for AI-driven ships. InitializeAI adds a trigger circle, and the trigger callbacks keep a
 * list of nearby tracked objects. While the ship is alive, each Update runs the subclass's
 * ChooseTarget and then its AIMovementControl, which set randomChoosePos. The ship then turns
 * toward that point. On destruction it plays effects, marks itself Died so Update stops, and
 * raises OnAIDestroyed with its instance ID once the death animation completes.
 */
using System.Collections.Generic;
using UnityEngine;

public abstract class AbstractAIController : ShipMainController
{
    /// <summary>
    /// Receivers get the destroyed ship's GameObject instance ID, which is unique for each object
    /// while the session runs.
    /// </summary>
    public delegate void AIDestroyed(int id);
    public static event AIDestroyed OnAIDestroyed;

    [SerializeField]
    private float CircleColliderRadius;
    [SerializeField]
    protected List<string> TagToCompare;

    protected Vector3 randomChoosePos;

    /// <summary>
    /// Tracked objects currently inside the trigger circle; entries are never null-checked here, so
    /// subclasses skip destroyed or inactive entries themselves.
    /// </summary>
    protected List<GameObject> inserted = new List<GameObject>();

    protected abstract void AIMovementControl();

    protected abstract void ChooseTarget();

    /***************  STARTING AI CONTROLER. INSERT CUSTOM SETUP HERE *****************/
    public void InitializeAI(float CircleColRadius, List<string> TagToCompareAndProcess)
    {
        // The trigger zone is built from these values, so they must be set before
        // InitializeAITriggerZone runs; each call adds another collider.
        CircleColliderRadius = CircleColRadius;
        TagToCompare = TagToCompareAndProcess;

        InitializeAITriggerZone();
    }

    /***************  DESTROYING AI ******************/
    public override void DestroyShip()
    {
        Vector2 screenPosition = Camera.main.WorldToViewportPoint(transform.position);
        // Viewport coordinates run from 0 to 1 across the visible screen, so the camera only
        // shakes for ships that are on screen.
        if (screenPosition.x > 0 && screenPosition.x < 1 && screenPosition.y > 0 && screenPosition.y < 1)
        {
            CameraShake.Instance.Shake(transform);
        }

        SoundManager.Instance.CallSound(SoundsEnum.ShipExplode, transform.position);
        ObjectFactory.Instance.RequestObjectFromPoolCode("ShipExplosion").transform.position = transform.position;
        // Leaving the Live state makes Update return early, so no more AI steps run during the
        // death animation.
        CurrentState = State.Died;
        AnimationController.Die(CallAIDestroyedCallback);
    }

    private void CallAIDestroyedCallback()
    {
        if(OnAIDestroyed != null)
            OnAIDestroyed.Invoke(gameObject.GetInstanceID());
    }

    /***************  INITIALIZING AI TRIGGER ZONE ***************/

    private void InitializeAITriggerZone()
    {
        CircleCollider2D col = gameObject.AddComponent<CircleCollider2D>();
        col.isTrigger = true;
        col.radius = CircleColliderRadius;
    }

    /***************  CHECKING TAGS AND INSERT INTO LIST ***************/

    void OnTriggerEnter2D(Collider2D other)
    {
        // The Contains check keeps each object in the list at most once, even if it has several
        // colliders.
        if (IsObjectTrackable(other) && !inserted.Contains(other.gameObject))
        {
            inserted.Add(other.gameObject);
        }
    }

    void OnTriggerExit2D(Collider2D other)
    {
        if (IsObjectTrackable(other) && inserted.Contains(other.gameObject))
        {
            inserted.Remove(other.gameObject);
        }
    }

    /// <summary>
    /// By default only solid colliders are tracked: other trigger zones and the ship itself are
    /// ignored.
    /// </summary>
    protected virtual bool IsObjectTrackable(Collider2D other)
    {
        return TagToCompare.Contains(other.tag) &&
               !other.gameObject.Equals(gameObject) &&
               !other.isTrigger;
    }

    /***************  MAIN AI CONTROLLER QUEUE LIFE CIRCLE ***************/

    protected override void Update()
    {
        // Order matters below: the target is chosen before movement uses it, and rotation reads
        // the randomChoosePos that movement just set.
        if (!CurrentState.Equals(State.Live))
            return;

        FrameUpdate();

        ChooseTarget();

        AIMovementControl();

        RotateToTarget();

        DrawLineLogs();
    }

    protected void RotateToTarget()
    {
        // The angle is unsigned, so the sign of the cross product's z decides the side. Example:
        // with up (0,1) and the point at (1,0), z is -1, so a is -90 and RotateToSide gets true.
        float a = Vector3.Angle(transform.up, randomChoosePos - transform.position);
        a *= Mathf.Sign(Vector3.Cross(transform.up, randomChoosePos - transform.position).z);
        // A 5 degree dead zone keeps the ship from turning back and forth once it roughly faces
        // the point.
        if (Mathf.Abs(a) > 5)
            MovementController.RotateToSide(Mathf.Sign(a) < 0);
    }

    protected void AttackTarget()
    {
        if (IsAnyoneAtRightAngle())
        {
            // The attack animation plays only when a shot is ready, but Fire is still called every
            // time something is in the firing arc.
            if (CannonManagerController.IsCurrentBulletReadyToFire())
                AnimationController.Attack();

            CannonManagerController.Fire();
        }
    }

    protected bool IsAnyoneAtRightAngle()
    {
        for (int insert = 0; insert < inserted.Count; insert++)
        {
            float angle = Vector3.Angle(transform.right, inserted[insert].transform.position - transform.position);
            // An angle above 140 to 180 degrees means the object lies roughly opposite
            // transform.right. The threshold is drawn again for each object, so the arc's width
            // changes from frame to frame.
            if (angle > Random.Range(140f, 180f))
                if (inserted[insert].layer.Equals(LayerMask.NameToLayer("Damagable")))
                    return true;
        }

        return false;
    }

    protected void DrawLineLogs()
    {
    }

    public virtual void HitTag(string tag)
    {
    }
}
