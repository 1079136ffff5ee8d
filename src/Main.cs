/*
 * A Bolero page built on the Elmish loop, written against FSharp.Core types. Its model holds one
 * string and its only message is Ping. MyApp puts the init, update and view closures into one
 * program. Init returns the shared model that MainStartup builds once. Update gives back the model
 * it is handed, so Ping changes nothing. The view renders the model's text and passes dispatch to
 * a click closure, so the button feeds Ping back into update.
 */
using System;
using System.Collections;
using System.Diagnostics;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using Bolero;
using Elmish;
using Microsoft.AspNetCore.Components.Web;
using Microsoft.FSharp.Core;

namespace fsharp_pwa3.Client
{
  [CompilationMapping(SourceConstructFlags.Module)]
  public static class Main
  {
    /// <summary>
    /// Reads the value that MainStartup's static constructor sets, so every read returns the same
    /// Model instance.
    /// </summary>
    [CompilationMapping(SourceConstructFlags.Value)]
    public static Model initModel
    {
      get
      {
        return MainStartup.initModel;
      }
    }
    /// <summary>
    /// Immutable record with a single string field. Equality, ordering and hashing all depend on x
    /// alone.
    /// </summary>
    [Serializable, CompilationMapping(SourceConstructFlags.RecordType)]
    public sealed class Model : IEquatable<Model>, IStructuralEquatable, IComparable<Model>, IComparable, IStructuralComparable
    {
      [CompilationMapping(SourceConstructFlags.Field, 0)]
      public string x
      {
        get;
      }
      public Model(string x)
      {
        this.x = x;
      }
      public override string ToString()
      {
        // The "%+A" format prints the record in structured form with its field name, rather than
        // just the type name.
        return ExtraTopLevelOperators.PrintFormatToString<FSharpFunc<Model, string>>(new PrintfFormat<FSharpFunc<Model, string>, Unit, string, string, Model>("%+A")).Invoke(this);
      }
      public int CompareTo(Model obj)
      {
        if(this != null)
        {
          if(obj != null)
          {
            // Ordinal comparison goes by UTF-16 code units and ignores culture, so "B" sorts
            // before "a".
            return string.CompareOrdinal(this.x,obj.x);
          }
          return 1;
        }
        if(obj != null)
        {
          return -1;
        }
        return 0;
      }
      /// <summary>
      /// A non-Model argument makes the cast throw. Null casts to a null Model and goes to the null
      /// branch.
      /// </summary>
      public int CompareTo(object obj)
      {
        return this.CompareTo((Model)obj);
      }
      /// <summary>
      /// The comparer argument is ignored, so this gives the same result as CompareTo(Model).
      /// </summary>
      public int CompareTo(object obj, IComparer comp)
      {
        Model other = (Model)obj;
        if(this != null)
        {
          if(other != null)
          {
            return string.CompareOrdinal(this.x,other.x);
          }
          return 1;
        }
        if(other != null)
        {
          return -1;
        }
        return 0;
      }
      public int GetHashCode(IEqualityComparer comp)
      {
        if(this != null)
        {
          int hash = 0;
          string value = this.x;
          int valueHash = value != null ? value.GetHashCode() : 0;
          // hash starts at 0, so the shift terms add nothing and the result is valueHash -
          // 1640531527, with int wraparound. A null x gives -1640531527.
          hash = -1640531527 + (valueHash + ((hash << 6) + (hash >> 2)));
          return hash;
        }
        return 0;
      }
      public sealed override int GetHashCode()
      {
        return this.GetHashCode(LanguagePrimitives.GenericEqualityComparer);
      }
      /// <summary>
      /// The comparer is ignored here as well. Two models are equal exactly when their x strings
      /// are equal in ordinal terms.
      /// </summary>
      public bool Equals(object obj, IEqualityComparer comp)
      {
        if(this != null)
        {
          Model other = obj as Model;
          if(other != null)
          {
            return string.Equals(this.x,other.x);
          }
          return false;
        }
        return obj == null;
      }
      public bool Equals(Model obj)
      {
        if(this != null)
        {
          if(obj != null)
          {
            return string.Equals(this.x,obj.x);
          }
          return false;
        }
        return obj == null;
      }
      /// <summary>
      /// A null argument or an object that is not a Model returns false before the typed Equals
      /// runs.
      /// </summary>
      public sealed override bool Equals(object obj)
      {
        Model other = obj as Model;
        if(other != null)
        {
          return this.Equals(other);
        }
        return false;
      }
    }
    /// <summary>
    /// Union type with a single case. Ping has no data, so every instance stands for the same
    /// value.
    /// </summary>
    [Serializable, StructLayout(LayoutKind.Auto, CharSet = CharSet.Auto), DebuggerDisplay("{__DebugDisplay(),nq}"), CompilationMapping(SourceConstructFlags.SumType)]
    public sealed class Message : IEquatable<Message>, IStructuralEquatable, IComparable<Message>, IComparable, IStructuralComparable
    {
      [DebuggerNonUserCode]
      internal Message()
      {
      }
      /// <summary>
      /// Always returns the one shared instance in _unique_Ping. No other instance is created in
      /// this file.
      /// </summary>
      [DebuggerNonUserCode]
      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      public static Message Ping
      {
        [CompilationMapping(SourceConstructFlags.UnionCase, 0)]
        get
        {
          return Message._unique_Ping;
        }
      }
      /// <summary>
      /// Always 0, because Ping is the only case.
      /// </summary>
      [DebuggerNonUserCode]
      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      public int Tag
      {
        [DebuggerNonUserCode]
        get
        {
          return 0;
        }
      }
      [SpecialName]
      [DebuggerNonUserCode]
      internal object __DebugDisplay()
      {
        return ExtraTopLevelOperators.PrintFormatToString<FSharpFunc<Message, string>>(new PrintfFormat<FSharpFunc<Message, string>, Unit, string, string, string>("%+0.8A")).Invoke(this);
      }
      public override string ToString()
      {
        return ExtraTopLevelOperators.PrintFormatToString<FSharpFunc<Message, string>>(new PrintfFormat<FSharpFunc<Message, string>, Unit, string, string, Message>("%+A")).Invoke(this);
      }
      /// <summary>
      /// Two non-null messages always compare as 0, since there is only one case to tell apart.
      /// Only null sorts lower.
      /// </summary>
      public int CompareTo(Message obj)
      {
        if(this != null)
        {
          if(obj != null)
          {
            return 0;
          }
          return 1;
        }
        if(obj != null)
        {
          return -1;
        }
        return 0;
      }
      public int CompareTo(object obj)
      {
        return this.CompareTo((Message)obj);
      }
      public int CompareTo(object obj, IComparer comp)
      {
        Message other = (Message)obj;
        if(this != null)
        {
          if(other != null)
          {
            return 0;
          }
          return 1;
        }
        if(other != null)
        {
          return -1;
        }
        return 0;
      }
      /// <summary>
      /// Every message hashes to 0. This agrees with Equals, which treats any two non-null messages
      /// as equal.
      /// </summary>
      public int GetHashCode(IEqualityComparer comp)
      {
        if(this != null)
        {
          return 0;
        }
        return 0;
      }
      public sealed override int GetHashCode()
      {
        return this.GetHashCode(LanguagePrimitives.GenericEqualityComparer);
      }
      public bool Equals(object obj, IEqualityComparer comp)
      {
        if(this != null)
        {
          return obj is Message;
        }
        return obj == null;
      }
      public bool Equals(Message obj)
      {
        if(this != null)
        {
          return obj != null;
        }
        return obj == null;
      }
      public sealed override bool Equals(object obj)
      {
        Message other = obj as Message;
        if(other != null)
        {
          return this.Equals(other);
        }
        return false;
      }
      /// <summary>
      /// Holds the single Ping value that the Ping getter returns, so reference checks on Ping
      /// succeed.
      /// </summary>
      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      internal static readonly Message _unique_Ping = new Message();
    }
    /// <summary>
    /// Bolero component whose Program property tells the Elmish runtime how to start, step and draw
    /// the page.
    /// </summary>
    [Serializable, CompilationMapping(SourceConstructFlags.ObjectType)]
    public class MyApp : ProgramComponent<Model, Message>
    {
      public override Program<ProgramComponent<Model, Message>, Model, Message, Node> Program
      {
        get
        {
          FSharpFunc<ProgramComponent<Model, Message>, Model> init = new InitClosure();
          FSharpFunc<Message, FSharpFunc<Model, Model>> update = new UpdateClosure();
          FSharpFunc<Model, FSharpFunc<FSharpFunc<Message, Unit>, Node>> view = new ViewClosure();
          // mkSimple builds a program with no side effects. Update returns only a new model and
          // queues no commands. Each read of Program makes new closures.
          return ProgramModule.mkSimple<ProgramComponent<Model, Message>, Model, Message, Node>(init, update, view);
        }
      }
    }
    [Serializable]
    internal sealed class InitClosure : FSharpFunc<ProgramComponent<Model, Message>, Model>
    {
      [DebuggerNonUserCode]
      internal InitClosure()
      {
      }
      /// <summary>
      /// The component argument is ignored. Every start uses the same shared initial model.
      /// </summary>
      public override Model Invoke(ProgramComponent<Model, Message> _arg1)
      {
        return Main.initModel;
      }
    }
    [Serializable]
    internal sealed class UpdateClosure : OptimizedClosures.FSharpFunc<Message, Model, Model>
    {
      [DebuggerNonUserCode]
      internal UpdateClosure()
      {
      }
      /// <summary>
      /// Ignores the message and returns the same model, so a Ping re-runs the loop but the text
      /// stays the same.
      /// </summary>
      public override Model Invoke(Message message, Model model)
      {
        return model;
      }
    }
    [Serializable]
    internal sealed class ViewClosure : OptimizedClosures.FSharpFunc<Model, FSharpFunc<Message, Unit>, Node>
    {
      [DebuggerNonUserCode]
      internal ViewClosure()
      {
      }
      /// <summary>
      /// A div holding the model's text and a Ping button that dispatches Ping.
      /// </summary>
      public override Node Invoke(Model model, FSharpFunc<Message, Unit> dispatch)
      {
        // The button gets a new PingClickClosure on each render, wrapping the dispatch function of
        // that render.
        return Html.elt("div", null, Html.text(model.x), Html.elt("button", new PingClickClosure(dispatch), Html.text("Ping")));
      }
    }
    [Serializable]
    internal sealed class PingClickClosure : FSharpFunc<MouseEventArgs, Unit>
    {
      /// <summary>
      /// The Elmish dispatch function for this render. Calling it queues a message for update.
      /// </summary>
      public FSharpFunc<Message, Unit> dispatch;
      internal PingClickClosure(FSharpFunc<Message, Unit> dispatch)
      {
        this.dispatch = dispatch;
      }
      public override Unit Invoke(MouseEventArgs _arg1)
      {
        // The mouse event data is not used. Each click sends the shared Ping value.
        return this.dispatch.Invoke(Message.Ping);
      }
    }
  }
  /// <summary>
  /// Holds the initial model so that Main.initModel can hand out one instance.
  /// </summary>
  internal static class MainStartup
  {
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    internal static readonly Main.Model initModel;
    static MainStartup()
    {
      // Runs once, before MainStartup is first used, so initModel is set before any read of
      // Main.initModel.
      initModel = new Main.Model("");
    }
  }
}
