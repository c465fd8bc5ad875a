/*
 * Advances a tween once per frame. A forward tween steps until percentage reaches 1 and a reversed
 * one until it reaches 0, then it completes.
 */
namespace iTManager
{
    public class iTween_Update : iTweenBase
    {
        void Update()
        {
            // The tween advances only while isRunning is set.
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
