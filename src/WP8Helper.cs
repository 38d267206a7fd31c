/*
 * Holds a memory limit reported from outside; -1 means no limit has been reported yet.
 */
using UnityEngine;

public static class WP8Helper {
    private static long mMemoryLimit = -1;

    public static void OnMemoryLimitDetected( long limit ) {
        mMemoryLimit = limit;
	}

    public static bool TryGetMemoryLimit(out long limit ) {
        limit = mMemoryLimit;

        return ( limit != -1 );
	}
}
