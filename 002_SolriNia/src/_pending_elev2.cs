// PENDING (branch elev2): minimal local versions of classes that other branches bring in (the dialogs: their
// own branches), only what the elevation dialogs touch. Dropped at merge.
using System;
using Cpl_Net;

namespace SolriNia.Dialoge
{

}
