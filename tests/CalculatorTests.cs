/*
 * Checks how the expression container fed by the results window combines solutions, and that a
 * truncated term does not hang the parser. Two expressions enter through the window's private
 * AddToBc handler; intersect, negate and remove then work on the container's items by index, and
 * the printed list is compared.
 */
using System.Threading;
using Xunit;

namespace Tosmana.Tests
{
    public class CalculatorTests
    {
        [Fact]
        public void SolutionsAddedFromTheResultsWindowAreIntersectedAndNegated()
        {
            NewMainForm.AllData.Ds = TestData.Make(new[] { "ID", "A", "B", "C", "O" },
                new[] { ":I", ":1", ":1", ":1", ":1" }, "c1 1 1 0 1");
            NewMainForm.Tbec = new TinyBoolExpressionContainer();
            OutputWindow ow = new OutputWindow("<body>", true, true);
            TestData.Call(ow, "AddToBc", "A{1} * B{1} + A{1} * C{1}");
            TestData.Call(ow, "AddToBc", "B{0}");
            TinyBoolExpressionContainer c = NewMainForm.Tbec;
            // Intersecting A{1}B{1} + A{1}C{1} with B{0} drops the first term, since B cannot be 1
            // and 0 at once, and leaves A{1}B{0}C{1} as item 2.
            c.add(c.getItemAt(0).intersect(c.getItemAt(1)));
            c.add(c.getItemAt(1).negate());
            // Removing index 1 drops B{0}, so the list reads: original expression, intersection,
            // then the negation B{1}.
            c.remove(1);
            Assert.Equal(new[] { "A{1}B{1}+ A{1}C{1}", "A{1}B{0}C{1}", "B{1}" }, c.getList());

            // A selection that ends inside a term is refused, not parsed forever.
            TinyBoolExpression cut = new TinyBoolExpression();
            Thread parse = new Thread(() => cut.recode(3, new[] { "A", "B", "C" }, "A{1} * B{1"));
            // As a background thread, a parse that never ends cannot keep the test process alive.
            parse.IsBackground = true;
            parse.Start();
            // Join returns false if the parse is still running after 5000 ms, which fails the
            // test.
            Assert.True(parse.Join(5000));
            Assert.False(cut.ok);
        }
    }
}
