/*
 * Advances a tween once per physics step. A forward tween steps until percentage reaches 1 and a
 * reversed one until it reaches 0, then it completes.
 */
namespace iTManager
{
    public class iTween_FixedUpdate : iTweenBase
    {
        void FixedUpdate()
        {
            // Nothing happens until isRunning is set.
            if (isRunning)
            {
                if (!reverse)
                {
                    if (percentage < 1.0f)
                        TweenUpdate();
                    else
                        TweenComplete();
                }
                else
                {
                    if (percentage > 0.0f)
                        TweenUpdate();
                    else
                        TweenComplete();
                }             
            }
        }
    }
}
