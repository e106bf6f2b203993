/*
 * Checks that helper methods which take a caller's local by ref write back into that local, and
 * throws an exception when a check fails. Main runs the checks in order and resets the static a
 * before the checks that read it. The first failure throws and ends the run. The double-underscore
 * helpers get the caller's variable by ref, except test7__test8, which changes a shared array.
 * Nonlocals sends its instance methods through static helpers on nonlocal.
 */
using System;

public partial class nonlocal {
    public static long a;
    public static Nonlocals b;
    public static void Main(string[] args) {
        a = 0;
        b = null;
        long c1 = 1;
        // test(ref c1) sets c1 to 2 through test__test2 and then returns it, so this check holds.
        if (!(test(ref c1) == 2)) {
            throw new Exception("failed assertion on line 84");
        }
        if (!(test3() == 3)) {
            throw new Exception("failed assertion on line 86");
        }
        a = 0;
        long c2 = a;
        // c2 is a copy of a, so when test9 zeroes c2, a does not change; the check after this call
        // passes only because a was already 0.
        test9(ref c2);
        if (a != 0) {
            throw new Exception("failed assertion on line 92");
        }
        test7();
        test10();
        a = 0;
        b = new Nonlocals();
        Nonlocals t33 = b;
        long t29 = a;
        // t29 is a copy of a, so when testMethod sets it to 3, a does not change.
        t33.testMethod(ref t29);
        Nonlocals t34 = b;
        long t30 = 0;
        t34.testMethod(ref t30);
        if (a != 0) {
            throw new Exception("failed assertion on line 103");
        }
        Nonlocals t35 = b;
        long t32 = 1;
        t35.testMethod(ref t32);
        b.testMethod4();
    }
    public static long test(ref long c) {
        test__test2(ref c);
        return c;
    }
    public static void test__test2(ref long c) {
        c = 2;
    }
    public static long test3() {
        long c = 4;
        test3__test4(ref c);
        return c;
    }
    public static void test3__test4(ref long c) {
        test3__test4__test5(ref c);
        long t4 = c;
        // t4 is a copy, so when test writes 2 into it, c stays 4, and the next check depends on
        // that.
        test(ref t4);
        if (!(c == 4)) {
            throw new Exception("failed assertion on line 21");
        }
        test3__test4__test6(ref c);
        if (!(c == 3)) {
            throw new Exception("failed assertion on line 23");
        }
    }
    public static void test3__test4__test5(ref long c) {
        if (!(c == 4)) {
            throw new Exception("failed assertion on line 15");
        }
    }
    public static void test3__test4__test6(ref long c) {
        c = 3;
    }
    public static void test7() {
        long[] c = new long[]{1, 2, 3};
        test7__test8(c);
        if (c[0] != 0) {
            throw new Exception("failed assertion on line 33");
        }
    }
    public static void test7__test8(long[] c) {
        c[0] = 0;
    }
    public static void test9(ref long c) {
        test9__test9helper(ref c);
    }
    public static void test9__test9helper(ref long c) {
        c = 0;
    }
    public static void test10() {
        long c = 1;
        // Both arguments read c = 1 before the call, so the sum is 1 + 1 = 2.
        if (!(test10__test11(c, ref c) == 2)) {
            throw new Exception("failed assertion on line 52");
        }
        if (!(test10__test12(ref c) == 4)) {
            throw new Exception("failed assertion on line 53");
        }
        if (!(c == 2)) {
            throw new Exception("failed assertion on line 54");
        }
    }
    public static long test10__test11(long c, ref long d) {
        // checked makes an overflow throw OverflowException instead of wrapping around.
        return checked(c + d);
    }
    public static long test10__test12__test13(long c, ref long d) {
        return checked(c + d);
    }
    public static long test10__test12(ref long c) {
        // With c = 1 the sum is 2, and it is written back to c. The last call then returns 2 + 2 =
        // 4, and test10 sees c == 2.
        long t20 = test10__test12__test13(c, ref c);
        c = t20;
        if (!(c == 2)) {
            throw new Exception("failed assertion on line 50");
        }
        return test10__test12__test13(c, ref c);
    }
    public static void test13(ref Nonlocals c) {
        test13__test14(ref c);
    }
    public static void test13__test14(ref Nonlocals c) {
        c = null;
    }
    /// <summary>
    /// d and e are the caller's own variables; testMethod depends on e becoming 3.
    /// </summary>
    public static void Nonlocals__testMethod__testMethod2(Nonlocals c, ref long d, ref long e) {
        c.testMethod3();
        d = 3;
        e = 3;
    }
}
public class Nonlocals {
    public virtual void testMethod(ref long a) {
        long b = 2;
        nonlocal.Nonlocals__testMethod__testMethod2(this, ref a, ref b);
        if (!(b == 3)) {
            throw new Exception("failed assertion on line 69");
        }
    }
    public virtual void testMethod4() {
        Nonlocals c = this;
        // test13 sets only the local copy c to null, so this is still non-null.
        nonlocal.test13(ref c);
        if (this == null) {
            throw new Exception("failed assertion on line 73");
        }
    }
    public virtual void testMethod3() {
    }
}
