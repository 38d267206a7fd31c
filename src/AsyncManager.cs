using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Extension methods on MonoBehaviour that run coroutines through a tracked wrapper,
/// so that they can be started with parameters or after a delay, stopped, and
/// checked for whether they are still executing.
/// 
/// When no MonoBehaviour instance is available (null is passed), a surrogate
/// object is created and used to host the coroutines.
/// 
/// Coroutines may also yield an IYieldInstruction, in which case execution waits
/// until the instruction reports that it is finished.
/// </summary>
public static class AsyncManager
{

    /// <summary>
    /// Surrogate for rare cases when behaviour cannot be used. It is used instead
    /// of the GameObject, but it can be used with the GameObject at any time,
    /// interchangeably.
    /// </summary>
    private static AsyncSurrogate sSurrogate = null;

    /// <summary>
    /// The sSurrogate property sees to it that we have an instance of the
    /// surrogate before we attempt to do anything with it.
    /// </summary>
    private static AsyncSurrogate Surrogate
    {
        get
        {
            // Unity's overloaded null check is also true once the surrogate has been destroyed, so
            // a fresh host is created in that case too.
            if (sSurrogate == null)
            {
                // Created lazily on first use; the surrogate's Awake marks it to survive scene
                // loads, so one host serves every later call.
                GameObject host = new GameObject("AsyncSurrogate");
                sSurrogate = host.AddComponent<AsyncSurrogate>();
            }

            return sSurrogate;
        }
    }

    /// <summary>
    /// Dictionary containing all the executing methods. This ensures that when you start
    /// a method and wish to stop it, you will not stop a similar method and only that method.
    /// </summary>
    private static Dictionary<IEnumerator, Pair> sExecuting =
        new Dictionary<IEnumerator, Pair>();

    /// <summary>
    /// Start a method with the Unity coroutine. Very similar to UnityEngine's StartCoroutine.
    /// </summary>
    /// <param name="coroutine">Method to start</param>
    /// <returns>Whether the method is waiting for a certain time or if its just running.</returns>
    private static IEnumerator Start(IEnumerator coroutine)
    {
        // Make sure the method being passed is not null.
        if (coroutine == null)
        {
            throw new ArgumentNullException("coroutine");
        }

        // Set the method/coroutine to executing.
        sExecuting[coroutine] = new Pair() { Running = true };

        try
        {
            // Start the coroutine and enter the loop. 
            while (coroutine.MoveNext()) 
            {
                // Any other yielded value, including null, WaitForSeconds or a nested enumerator, is
                // handed to Unity unchanged in the else branch.
                IYieldInstruction instruction = coroutine.Current as IYieldInstruction;

                // If a custom yield instruction has been returned, wait until it is finished.
                if (instruction != null)
                {
                    // Check once per frame, unless the routine has been stopped.
                    while (!instruction.IsFinished)
                    { 
                        // Polling at end of frame means an instruction that finishes mid-frame resumes
                        // the routine one frame later at most.
                        yield return new WaitForEndOfFrame();

                        // Lets Stop() interrupt a long custom wait without waiting for IsFinished to
                        // become true.
                        if (!sExecuting[coroutine].Running)
                            break;
                    }
                }
                else {
                    // The value is yielded before the stop flag is checked, so a routine stopped
                    // during this wait still resumes once and then exits before its next step.
                    yield return coroutine.Current;
                }
            
                // If the routine has been stopped, leave the loop.
                if (!sExecuting[coroutine].Running)
                {
                    break;
                }
            
            }
        }
        finally
        {
            // Remove the method from the executing dictionary.
            sExecuting.Remove(coroutine);
        }
    }

    /// <summary>
    /// Actually start the passed method after it has been flagged by the Start routine above.
    /// </summary>
    /// <param name="behaviour">MonoBehaviour instance on which to run the coroutine(s).</param>
    /// <param name="coroutine">Method to start running.</param>
    private static Coroutine Invoke(MonoBehaviour behaviour, IEnumerator coroutine)
    {
        // If there is no Monobeheaviour instance, then use the surrogate created earlier.
        Coroutine result = (behaviour ?? Surrogate).StartCoroutine(Start(coroutine));

        // Start() runs synchronously up to its first yield inside StartCoroutine, so the entry
        // already exists here unless the routine finished without yielding, in which case it was
        // removed and no Routine is recorded.
        Pair pair;
        // Until this assignment Routine is null, so Stop() or IsExecuting() would fail on that
        // entry if they ran inside the routine's first synchronous step.
        if (sExecuting.TryGetValue(coroutine, out pair))
            pair.Routine = result;

        return result;
    }

    /// <summary>
    /// Execute a method after a specified amount of time has passed.
    /// </summary>
    /// <param name="delay">Time to wait before the method should be executed during runtime.</param>
    /// <param name="function">Function in question to be executed.</param>
    /// <returns>Status of the IEnumerator.</returns>
    private static IEnumerator ExecuteDelayed(

        // Time to wait prior to running the passed method.
        float delay,

        // Method to run after the delay.
        Func<IEnumerator> function)

    {
        yield return new WaitForSeconds(delay);

        // The function is called only after the delay, so its setup code runs late as well, not at
        // scheduling time.
        IEnumerator enumerator = function();
        
        // Nested values are forwarded one by one, so a yielded IYieldInstruction inside the
        // delayed function is still seen by Start().
        while (enumerator.MoveNext())
        {
            yield return enumerator.Current;
        }
    }

    /// <summary>
    /// Overloaded ExecuteDelayed method that only passes and executes actions.
    /// </summary>
    /// <param name="delay">Time to wait prior to running an action</param>
    /// <param name="action">Action to finally executed afte the delay passes.</param>
    /// <returns>Status of the IEnumerator.</returns>
    private static IEnumerator ExecuteDelayed(
        float delay,
        Action action)
    { 
        yield return new WaitForSeconds(delay);

        // Runs once after the delay; an exception here ends the coroutine, and Start() still
        // removes its dictionary entry.
        action();
    }

    //
    // Relatively straightforward methods that use the async manager to run
    // as many coroutines with the use of customizeable flags as you want. They all play
    // on the same mechanism.
    //

    /// <summary>
    /// Start a coroutine using a Unity method. The UnityEngine passes a function as an IEnumerator
    /// to show what course of action it should take. The function is executed via the Invoke()
    /// and the Start() routines in this AsyncManager class.
    /// </summary>
    /// <param name="behaviour">The object on which the coroutine is called further down the road.</param>
    /// <param name="function">The function in question to run.</param>
    /// <returns>Same as other Invoke() and Execute() methods, the behaviour: if there's any passed value.</returns>
    public static Coroutine Invoke(this MonoBehaviour behaviour, Func<IEnumerator> function)
    {
        if (function == null)
        {
            throw new ArgumentNullException("function");
        }

        // function() runs right now on the caller's frame; its body starts in Invoke below.
        return Invoke(behaviour, function());
    }

    /// <summary>
    /// Execute a method with not particular parameters to pass. Does the same stuff as Invoke()
    /// above, except you can't pass parameters. Return values also depend on what you pass.
    /// </summary>
    /// <param name="behaviour">The object on which the coroutine is called further down the road.</param>
    /// <param name="function">The function in question to run.</param>
    /// <returns>
    /// The same as other Invoke() and Execute() methods, the behaviour: if there's any passed value.
    /// If the the function is created using an iterator block containing return statements, then the
    /// Coroutine object will be passed.
    /// </returns>
    public static Coroutine Execute(this MonoBehaviour behaviour, Func<IEnumerator> function)
    {
        if (function == null)
        {
            throw new ArgumentNullException("function");
        }

        return Invoke(behaviour, function());
    }


    /// <summary>
    /// Overload of the Execute method, this one passes something more to it besides the function.
    /// </summary>
    /// <typeparam name="T">The parameter being passed.</typeparam>
    /// <param name="behaviour">The object on which the coroutine is going to be called on at some point.</param>
    /// <param name="function">The function itself.</param>
    /// <param name="parameter">The parameter being passed corresponding to the type listed at the beginning the above parameter.</param>
    /// <returns>
    /// The same as other Invoke() and Execute() methods, the behaviour: if there's any passed value.
    /// If the the function is created using an iterator block containing return statements, then the
    /// Coroutine object will be passed.
    /// </returns>
    public static Coroutine Execute<T>(this MonoBehaviour behaviour,
        Func<T, IEnumerator> function,
        T parameter)
    {
        if (function == null)
            throw new ArgumentNullException("function");

        return Invoke(behaviour, function(parameter));
    }

    /// <summary>
    /// Overload of the Execute and Invoke method that passes an additional parameter to the function.
    /// </summary>
    /// <typeparam name="T1">The type of the first parameter.</typeparam>
    /// <typeparam name="T2">The type of the second parameter.</typeparam>
    /// <param name="behaviour">The object on which the coroutine is going to be called on at some point.</param>
    /// <param name="function">The function itself.</param>
    /// <param name="first">The first parameter being passed corresponding to the type listed at the beginning the above parameter.</param>
    /// <param name="second">The second parameter being passed corresponding to the type listed at the beginning the above parameter.</param>
    /// <returns>
    /// The same as other Invoke() and Execute() methods, the behaviour: if there's any passed value.
    /// If the the function is created using an iterator block containing return statements, then the
    /// Coroutine object will be passed.
    /// </returns>
    public static Coroutine Execute<T1, T2>(this MonoBehaviour behaviour,
        Func<T1, T2, IEnumerator> function,
        T1 first,
        T2 second)
    {
        if (function == null)
            throw new ArgumentNullException("function");

        return Invoke(behaviour, function(first, second));
    }

    /// <summary>
    /// Four-argument form; MusicPlayer relies on it to run a fade with song, loop flag and two
    /// timers.
    /// </summary>
    public static Coroutine Execute<T1, T2, T3, T4>(this MonoBehaviour behaviour,
        Func<T1, T2, T3, T4, IEnumerator> function,
        T1 first,
        T2 second,
        T3 third,
        T4 fourth)
    {
        if (function == null)
            throw new ArgumentNullException("function");

        return Invoke(behaviour, function(first, second, third, fourth));
    }


    /// <summary>
    /// Delayed variant: wraps function in ExecuteDelayed so the tracked routine covers both the
    /// wait and the run.
    /// </summary>
    public static Coroutine Execute(
        this MonoBehaviour behaviour,
        float delay,
        Func<IEnumerator> function)
    {
        if (function == null)
        {
            throw new ArgumentNullException("function");
        }

        // A negative delay is rejected here even though WaitForSeconds would simply finish at
        // once.
        if (delay < 0f)
        {
            throw new ArgumentOutOfRangeException("delay", "delay must be non-negative");
        }

        return Execute(
           behaviour,
            ExecuteDelayed,
            delay,
            function);
    }

    /// <summary>
    /// The same as the Execute and Invoke method, but with delays.
    /// </summary>
    /// <param name="behaviour">The object on which the coroutine is going to be called on at some point.</param>
    /// <param name="delay">The execution time delay before the function to run actually runs.</param>
    /// <param name="action">Action to run after the delay passes.</param>
    /// <returns></returns>
    public static Coroutine ExecuteAction(
        this MonoBehaviour behaviour,
        float delay,
        Action action)
    {
        if (action == null)
        {
            throw new ArgumentNullException("action");
        }

        if (delay < 0f)
        {
            throw new ArgumentOutOfRangeException("delay", "delay must be non-negative");
        }

        return Execute(
            behaviour,
            ExecuteDelayed,
            delay,
            action);
    }

    /// <summary>
    /// Stop a routine called by Invoke() or Execute().
    /// Passing null throws ArgumentNullException.
    /// </summary>
    /// <param name="routine">Coroutine created by
    /// your Invoke() or Execute() methods above.</param>
    public static void Stop(this Coroutine routine)
    {
        if (routine == null)
        {
            throw new ArgumentNullException("routine");
        }

        try
        {
            // Matches on the Coroutine handle, not the enumerator, because callers only hold the
            // handle.
            var result = sExecuting.Where(
                r => routine.Equals(r.Value.Routine));

            // Stop the coroutine and remove it from the monitor.
            if (!result.IsEmpty())
                result.Single().Value.Running = false;
        }
        catch (InvalidOperationException)
        {
            // Error handling for misuse of the library, Stop() is called on arbitrary coroutines.
            throw new ArgumentException(
                "Provided Coroutine not started with Execute",
                "routine");
        }
    }

    /// <summary>
    /// Check if a coroutine is still running. Passing null throws
    /// an ArgumentNullException.
    /// </summary>
    /// <param name="routine">Coroutine created by your Invoke() or
    /// Execute() methods above.</param>
    /// <returns>The status of the passed routine: whether it it running or not.</returns>
    public static bool IsExecuting(this Coroutine routine)
    {
        if (routine == null)
        {
            throw new ArgumentNullException("routine");
        }

        // True from start until Start() removes the entry, including the frames after Stop()
        // before the routine notices the flag.
        return sExecuting.Any(
            r => routine.Equals(r.Value.Routine));
    }

    /// <summary>
    /// Small wrapper class containing all executing methods.
    /// </summary>
    private class Pair
    {
        /// <summary>
        /// Null until Invoke() records the handle after StartCoroutine returns.
        /// </summary>
        public Coroutine Routine;
        /// <summary>
        /// Cleared by Stop(); Start() polls it to end the loop.
        /// </summary>
        public bool Running;
    }
}
