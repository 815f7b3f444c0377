/*
 * Outcome codes for a social operation: success, not available, or error.
 */
#define IOS_CENTER_BALL
using UnityEngine;

namespace SWorker{
/*
//soshal workerの結果
*/
    public enum SocialWorkerResult{
        Success,
        NotAvailable,
        Error,
    }
}
