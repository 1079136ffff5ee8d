/*
 * Checks how Main.Model and Main.Message behave as values: equality, ordering, hashing and printed
 * form.
 */
using System;
using System.Collections.Generic;
using Xunit;

namespace fsharp_pwa3.Client.Tests
{
  public class ValueTests
  {
    [Fact]
    public void ModelComparesOrdinallyHashesAlikeAndPrintsAsARecord()
    {
      Main.Model a = new Main.Model("a");
      Assert.True(a.Equals(new Main.Model("a")));
      Assert.False(a.Equals(new Main.Model("A")));
      // Ordinal order puts uppercase "B" (0x42) before lowercase "a" (0x61), so the result is
      // negative.
      Assert.True(new Main.Model("B").CompareTo(a) < 0);
      // A non-null instance sorts after null, giving 1.
      Assert.Equal(1, a.CompareTo((Main.Model)null));
      Assert.Equal(new Main.Model("a").GetHashCode(), a.GetHashCode());
      Assert.False(a.Equals((object)"a"));
      // The comparer overload casts its argument to Model, so a string throws instead of returning
      // an order.
      Assert.Throws<InvalidCastException>(() => a.CompareTo("a", Comparer<object>.Default));
      Assert.Equal("{ x = \"a\" }", a.ToString());
      Assert.Equal("{ x = \"\" }", Main.initModel.ToString());
    }

    [Fact]
    public void PingsAreEqualSortAfterNullAndPrintByName()
    {
      Assert.True(Main.Message.Ping.Equals(Main.Message.Ping));
      Assert.Equal(0, Main.Message.Ping.CompareTo(Main.Message.Ping));
      Assert.Equal(1, Main.Message.Ping.CompareTo((Main.Message)null));
      Assert.Equal("Ping", Main.Message.Ping.ToString());
    }
  }
}
