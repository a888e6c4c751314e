// PENDING (branch panel): minimal local versions of what other branches bring in, only what the
// panel dialogs touch, so that they compile and run here. Dropped at merge.
using Cpl_Net;
