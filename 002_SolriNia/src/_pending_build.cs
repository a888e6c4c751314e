// PENDING (branch build): minimal local versions of classes that other branches write, only what the
// building dialogs touch, so that they compile here. Dropped at merge.
using System;
using Cpl_Net;

namespace SolriNia.Dialoge
{
}
