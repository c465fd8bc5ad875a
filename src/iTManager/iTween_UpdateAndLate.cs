/*
 * Adds a LateUpdate look step to the per-frame tween, only for move, shake and punch types, after
 * that frame's movement.
 */
namespace iTManager
{
    public class iTween_UpdateAndLate : iTween_Update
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
