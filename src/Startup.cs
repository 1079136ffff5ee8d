using System.Threading.Tasks;
using Microsoft.AspNetCore.Components.WebAssembly.Hosting;
using Microsoft.FSharp.Core;

namespace fsharp_pwa3.Client
{
  [CompilationMapping(SourceConstructFlags.Module)]
  public static class Startup
  {
    /// <summary>
    /// Mounts MyApp at #main and runs the host until the page is closed.
    /// </summary>
    [EntryPoint]
    public static Task Main(string[] args)
    {
      WebAssemblyHostBuilder builder = WebAssemblyHostBuilder.CreateDefault(args);
      builder.RootComponents.Add<Main.MyApp>("#main");
      return builder.Build().RunAsync();
    }
  }
}
