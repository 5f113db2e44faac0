/*
 * Declares an internal class with no members of its own.
 */
using Obbenix.Core.Domain.Invoices;

namespace Obbenix.Core.Application.Repositories
{
  internal class IInvoiceImporter
  {
  }
}
