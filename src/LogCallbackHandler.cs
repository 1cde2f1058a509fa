/*
 * Sorts each message that Unity passes to its log callback into one of five delegate chains, one
 * per severity, so callers can subscribe to errors, asserts, warnings, plain logs or exceptions
 * separately. RegisterCallHandle hooks HandleLog into Unity on the first registration of any type,
 * then adds the caller to the chain for the given LogType. After that, HandleLog runs for each log
 * message and invokes only that type's chain. UnRegisterCallHandle removes a callback from one
 * chain and leaves the Unity hook in place.
 */
using UnityEngine;
using System;
/// <summary>
/// Log回调的事件模板，方便对错误信息的回传
/// </summary>
public class LogCallbackHandler : Singleton<LogCallbackHandler>
{
    //存储当前事件的容器
    private Action<string, string> logCallBacKEventHandle;
    /// <summary>
    /// Each chain field holds the combined delegates for one LogType and is null while it has no
    /// subscribers; only the private events below write to these fields.
    /// </summary>
    private Action<string, string> warringCallBaCKEventHandle;
    private Action<string, string> errorCallBaCKEventHandle;
    private Action<string, string> assertCallBaCKEventHandle;
    private Action<string, string> exceptionCallBaCKEventHandle;

    /// <summary>
    /// The add and remove accessors combine into and remove from the backing field directly, so
    /// HandleLog can test that field for null and invoke it.
    /// </summary>
    event Action<string, string> LogCallHandleEvent
    {
        add
        {
            logCallBacKEventHandle = (Action<string, string>)Delegate.Combine(logCallBacKEventHandle, value);
        }
        remove
        {
            logCallBacKEventHandle = (Action<string, string>)Delegate.Remove(logCallBacKEventHandle, value);
        }
    }
    event Action<string, string> WarringCallHandleEvent
    {
        add
        {
            warringCallBaCKEventHandle = (Action<string, string>)Delegate.Combine(warringCallBaCKEventHandle, value);
        }
        remove
        {
            warringCallBaCKEventHandle = (Action<string, string>)Delegate.Remove(warringCallBaCKEventHandle, value);
        }
    }
    event Action<string, string> ErrorCallHandleEvent
    {
        add
        {
            errorCallBaCKEventHandle = (Action<string, string>)Delegate.Combine(errorCallBaCKEventHandle, value);
        }
        remove
        {
            errorCallBaCKEventHandle = (Action<string, string>)Delegate.Remove(errorCallBaCKEventHandle, value);
        }
    }
    event Action<string, string> AssertCallHandleEvent
    {
        add
        {
            assertCallBaCKEventHandle = (Action<string, string>)Delegate.Combine(assertCallBaCKEventHandle, value);
        }
        remove
        {
            assertCallBaCKEventHandle = (Action<string, string>)Delegate.Remove(assertCallBaCKEventHandle, value);
        }
    }
    event Action<string, string> ExceptionCallHandleEvent
    {
        add
        {
            exceptionCallBaCKEventHandle = (Action<string, string>)Delegate.Combine(exceptionCallBaCKEventHandle, value);
        }
        remove
        {
            exceptionCallBaCKEventHandle = (Action<string, string>)Delegate.Remove(exceptionCallBaCKEventHandle, value);
        }
    }
    //表示是否对Log事件进行监控
    private bool isResistehandle;

    /// <summary>
    /// 注册事件,防止重复，要先委托在添加，确保只有一个回调函数
    /// </summary>
    /// <param name="call">回调基元</param>
    public void RegisterCallHandle(Action<string, string> call, LogType type)
    {
        // Because of the flag, HandleLog is attached only on the first registration; nothing shown
        // resets isResistehandle, so the hook stays attached even after every callback is
        // unregistered.
        if (!isResistehandle)
        {
            //监听Log
            Application.RegisterLogCallback(HandleLog);
            isResistehandle = true;
        }
        switch (type)
        {
            case LogType.Error:
                // Removing before adding keeps a single copy of call in the chain. If call is
                // already there, the remove drops it and the add puts it back. If it is not, the
                // remove changes nothing. Registering the same method twice therefore still
                // invokes it once per message.
                ErrorCallHandleEvent -= call;
                ErrorCallHandleEvent += call;
                break;
            case LogType.Assert:
                AssertCallHandleEvent -= call;
                AssertCallHandleEvent += call;
                break;
            case LogType.Warning:
                WarringCallHandleEvent -= call;
                WarringCallHandleEvent += call;
                break;
            case LogType.Log:
                LogCallHandleEvent -= call;
                LogCallHandleEvent += call;
                break;
            case LogType.Exception:
                ExceptionCallHandleEvent -= call;
                ExceptionCallHandleEvent += call;
                break;
            // This branch runs only for a value outside the five named LogType members, such as an
            // integer cast to LogType, and the callback is not stored.
            default:
                Debug.LogError("LogType is Wrong");
                break;
        }
    }

    /// <summary>
    /// 删除事件信息
    /// </summary>
    public void UnRegisterCallHandle(Action<string, string> call, LogType type)
    {
        // Removing a callback that was never registered leaves the chain unchanged, and removing
        // the last one sets the field back to null.
        switch (type)
        {
            case LogType.Error:
                ErrorCallHandleEvent -= call;
                break;
            case LogType.Assert:
                AssertCallHandleEvent -= call;
                break;
            case LogType.Warning:
                WarringCallHandleEvent -= call;
                break;
            case LogType.Log:
                LogCallHandleEvent -= call;
                break;
            case LogType.Exception:
                ExceptionCallHandleEvent -= call;
                break;
            default:
                Debug.LogError("LogType is Wrong");
                break;
        }
    }
    /// <summary>
    /// Unity日志回调
    /// </summary>
    void HandleLog(string condition, string stackTrace, LogType type)
    {
        // Each case checks its field first because an empty chain is null and invoking it would
        // throw; condition and stackTrace are passed to the subscribers unchanged.
        switch (type)
        {
            case LogType.Error:
                if (errorCallBaCKEventHandle != null)
                {
                    errorCallBaCKEventHandle(condition, stackTrace);
                }
                break;
            case LogType.Assert:
                if (assertCallBaCKEventHandle != null)
                {
                    assertCallBaCKEventHandle(condition, stackTrace);
                }
                break;
            case LogType.Warning:
                if (warringCallBaCKEventHandle != null)
                {
                    warringCallBaCKEventHandle(condition, stackTrace);
                }
                break;
            case LogType.Log:
                if (logCallBacKEventHandle != null)
                {
                    logCallBacKEventHandle(condition, stackTrace);
                }
                break;
            case LogType.Exception:
                if (exceptionCallBaCKEventHandle != null)
                {
                    exceptionCallBaCKEventHandle(condition, stackTrace);
                }
                break;
            default:
                Debug.LogError("LogType is Wrong");
                break;
        }
    }
}
