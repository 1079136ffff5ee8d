/*
 * Renders MyApp with bUnit. The first render shows a div holding one Ping button, and each click
 * adds exactly one render while the markup stays the same.
 */
using Bunit;
using Xunit;

namespace fsharp_pwa3.Client.Tests
{
  public class AppTests
  {
    [Fact]
    public void StartShowsTheInitialModelAndThePingButton()
    {
      using BunitContext context = new BunitContext();
      IRenderedComponent<Main.MyApp> app = context.Render<Main.MyApp>();
      app.MarkupMatches("<div><button>Ping</button></div>");
    }

    [Fact]
    public void EachPingRendersThePageAgainWithTheModelUnchanged()
    {
      using BunitContext context = new BunitContext();
      IRenderedComponent<Main.MyApp> app = context.Render<Main.MyApp>();
      int renders = app.RenderCount;
      for(int click = 1; click <= 2; click++)
      {
        app.Find("button").Click();
        // The count is cumulative: after click 1 it is renders + 1, and after click 2 it is
        // renders + 2.
        Assert.Equal(renders + click, app.RenderCount);
        app.MarkupMatches("<div><button>Ping</button></div>");
      }
    }
  }
}
