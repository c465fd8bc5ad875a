/*
 * Adds a LateUpdate look step to the physics-step tween, only for move, shake and punch types,
 * after that frame's movement.
 */
namespace iTManager
{
    public class iTween_FixedUpdateAndLate : iTween_FixedUpdate
    {
        void LateUpdate()
        {
            if (isRunning)
            {
                if (this.type == "move" || this.type == "shake" || this.type == "punch")
                    LookUpdate(gameObject, tweenArguments);
            }
        }
    }
}
