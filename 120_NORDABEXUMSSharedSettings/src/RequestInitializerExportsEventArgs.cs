/*
 * Carries a MEF AggregateCatalog as event data, letting handlers add catalogs to it; the catalog
 * is set only at construction.
 */
using System;
using System.ComponentModel.Composition.Hosting;

namespace NORDABEX.UMS.Shared.Settings {

  public class RequestInitializerExportsEventArgs : EventArgs {

    public AggregateCatalog Catalog { get; private set; }

    public RequestInitializerExportsEventArgs(AggregateCatalog Catalog) {
      this.Catalog = Catalog;
    }

  }

}
