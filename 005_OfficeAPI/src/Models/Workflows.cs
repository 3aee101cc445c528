/*
 * Holds a list of Workflow items, starting empty rather than null.
 */
using System.Collections.Generic;

namespace OfficeAPI.Models
{
    public class Workflows
    {
        public List<Workflow> workflows { get; set; } = new List<Workflow>();
    }
}
