/*
 * Holds managed lists and returns the first with a given Id, or default when none matches.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace CysaVik;

public class OptionsManagedLists
{
  public OptionsManagedLists()
  {
  }

  public List<ManagedList> Items { get; set; } = new();

  public ManagedList GetById(Guid id) => Items.FirstOrDefault(list => list.Id == id);
}
