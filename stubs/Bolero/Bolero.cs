// Stands in for Bolero, which the NuGet registry here does not serve: a small working replacement
// with only the members that src/Main.cs calls. ProgramComponent runs its Elmish program inside a
// Blazor component, and Node renders the view's HTML into Blazor's render tree.
using System;
using Elmish;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using Microsoft.AspNetCore.Components.Web;
using Microsoft.FSharp.Core;

namespace Bolero
{
  /// <summary>
  /// Runs the Elmish program once on initialization. Its setState stores the view's Node and calls
  /// StateHasChanged, and BuildRenderTree then writes that stored Node.
  /// </summary>
  public abstract class ProgramComponent<TModel, TMessage> : ComponentBase
  {
    private Node view;
    public abstract Program<ProgramComponent<TModel, TMessage>, TModel, TMessage, Node> Program
    {
      get;
    }
    protected override void OnInitialized()
    {
      Program<ProgramComponent<TModel, TMessage>, TModel, TMessage, Node> program = this.Program;
      FSharpFunc<TModel, FSharpFunc<FSharpFunc<TMessage, Unit>, Unit>> setState = new SetStateClosure(this, ProgramModule.view(program));
      ProgramModule.runWith(this, ProgramModule.withSetState(setState, program));
    }
    protected override void BuildRenderTree(RenderTreeBuilder builder)
    {
      int sequence = 0;
      this.view.Render(builder, ref sequence);
    }
    [Serializable]
    internal sealed class SetStateClosure : OptimizedClosures.FSharpFunc<TModel, FSharpFunc<TMessage, Unit>, Unit>
    {
      internal ProgramComponent<TModel, TMessage> component;
      internal FSharpFunc<TModel, FSharpFunc<FSharpFunc<TMessage, Unit>, Node>> view;
      internal SetStateClosure(ProgramComponent<TModel, TMessage> component, FSharpFunc<TModel, FSharpFunc<FSharpFunc<TMessage, Unit>, Node>> view)
      {
        this.component = component;
        this.view = view;
      }
      public override Unit Invoke(TModel model, FSharpFunc<TMessage, Unit> dispatch)
      {
        this.component.view = FSharpFunc<TModel, FSharpFunc<TMessage, Unit>>.InvokeFast(this.view, model, dispatch);
        this.component.StateHasChanged();
        return null;
      }
    }
  }
  /// <summary>
  /// A text node when name is null, else an element with its children and an optional click handler.
  /// </summary>
  public sealed class Node
  {
    internal readonly string name;
    internal readonly string text;
    internal readonly FSharpFunc<MouseEventArgs, Unit> onClick;
    internal readonly Node[] children;
    internal Node(string name, string text, FSharpFunc<MouseEventArgs, Unit> onClick, Node[] children)
    {
      this.name = name;
      this.text = text;
      this.onClick = onClick;
      this.children = children;
    }
    internal void Render(RenderTreeBuilder builder, ref int sequence)
    {
      if(this.name == null)
      {
        builder.AddContent(sequence++, this.text);
        return;
      }
      builder.OpenElement(sequence++, this.name);
      if(this.onClick != null)
      {
        FSharpFunc<MouseEventArgs, Unit> handler = this.onClick;
        builder.AddAttribute(sequence++, "onclick", (Action<MouseEventArgs>)(args => handler.Invoke(args)));
      }
      foreach(Node child in this.children)
      {
        child.Render(builder, ref sequence);
      }
      builder.CloseElement();
    }
  }
  public static class Html
  {
    public static Node text(string text)
    {
      return new Node(null, text, null, null);
    }
    /// <summary>
    /// Unlike Bolero's elt, which takes a list of attributes and a list of child nodes, this one
    /// takes only a click handler (null for none) and an array of children.
    /// </summary>
    public static Node elt(string name, FSharpFunc<MouseEventArgs, Unit> onClick, params Node[] children)
    {
      return new Node(name, null, onClick, children);
    }
  }
}
