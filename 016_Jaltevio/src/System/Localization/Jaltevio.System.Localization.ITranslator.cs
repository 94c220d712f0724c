/*
 * Translator that decides whether a text needs translation and raises TranslationRequested to
 * weakly held subscribers through a WeakMulticastDelegate. The event store and the proxy handle
 * are both created on first use, and Dispose clears the handle's pointer.
 */
using System;
using System.ComponentModel;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System.Threading;
using Jaltevio.Interop;
using Jaltevio.Interop.Template;
using Jaltevio_.System;

namespace Jaltevio.System.Localization;

public partial class Translator : ITranslator, IProxyContainer, IDisposable
{
    private SafeProxyHandle m_proxy;

    private bool m_firstUse;

    private WeakMulticastDelegate m_TranslationRequested;

    private bool m_forceEnglishTranslation;

    private bool m_localizedStringFlag;

    public virtual int IsTranslationNeeded(string text, TranslationOptionsEnum options)
    {
        // result is true only for the en-US UI culture.
        bool result = Thread.CurrentThread.CurrentUICulture.Name == "en-US";
        // Checks run in a fixed order and the first one that applies decides. Options bit 1 or a
        // non-en-US culture gives 2, ForceEnglishTranslation gives 1, and bit 4 or a text
        // containing a period gives 2; anything else gives 0. For example, under en-US with no
        // flags, "Save" returns 0 and "Menu.Save" returns 2.
        if (((int)options & 1) != 0)
        {
            GC.KeepAlive(this);
            return 2;
        }
        if (!result)
        {
            return 2;
        }
        if (m_forceEnglishTranslation)
        {
            return 1;
        }
        if (((int)options & 4) != 0)
        {
            return 2;
        }
        if (text.Contains("."))
        {
            GC.KeepAlive(this);
            return 2;
        }
        return 0;
    }

    public virtual bool ForceEnglishTranslation
    {
        [return: MarshalAs(UnmanagedType.U1)]
        get
        {
            return m_forceEnglishTranslation;
        }
        [param: MarshalAs(UnmanagedType.U1)]
        set
        {
            m_forceEnglishTranslation = value;
        }
    }

    private WeakMulticastDelegate GetTranslationRequested()
    {
        if (m_TranslationRequested == null)
        {
            m_TranslationRequested = new WeakMulticastDelegate();
        }
        return m_TranslationRequested;
    }

    public virtual event TranslationRequestedEventHandler TranslationRequested
    {
        add
        {
            // Subscribers are held weakly, so a collected subscriber stops receiving the event
            // without unsubscribing.
            GetTranslationRequested().Add(value);
            GC.KeepAlive(this);
        }
        remove
        {
            GetTranslationRequested().Remove(value);
            GC.KeepAlive(this);
        }
    }

    [SpecialName]
    public virtual void raise_TranslationRequested(object sender, ITranslationRequestedEventArgs e)
    {
        // Uses the params overload of Invoke, with sender and e as the two arguments.
        GetTranslationRequested().Invoke(new object[2] { sender, e });
        GC.KeepAlive(this);
    }

    [Browsable(false)]
    [ReadOnly(true)]
    public virtual SafeProxyHandle ProxyHandle
    {
        get
        {
            if (m_proxy == null)
            {
                m_proxy = new TranslatorHandle();
            }
            return m_proxy;
        }
    }

    private unsafe void ReleaseProxy()
    {
        ProxyHandle.Handle = null;
        GC.KeepAlive(this);
    }

    protected virtual void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
    {
        if (disposing)
        {
            ReleaseProxy();
        }
    }

    public void Dispose()
    {
        Dispose(disposing: true);
        GC.SuppressFinalize(this);
        GC.KeepAlive(this);
    }
}
